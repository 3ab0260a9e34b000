/*
 * Holds the player, items, quiz pool and current-round values as static fields shared across the
 * game. InitVirtualDatas adds one test item and one two-choice entry per loaded quiz row for
 * grades 3 to 6, so the quiz table must be loaded first. FindQuizzes filters the pool by grade and
 * stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
	#region net data
	[Serializable]
	public class DaNetData : JNetData
	{
        
    }

	[Serializable]
	public class DaNetData_GameState : DaNetData
	{
        
    }

	[Serializable]
	public class DaNetData_User : DaNetData
	{
		public int HighScore = 0;
		public int TopDifficulty = 0;
		public string UserId = "";
		public string Password = "";
		//================================================
		// 학교
		public string School = "";
		// 학년
		public int Grade = 3;
		// 반
		public int Class = -1;
		// 이름
		public string Name = "";
		// 번호
		public int Number = -1;

		// 선생님
		public string MyTeacher = "";
	}
	[Serializable]
	public class DaNetData_Item : DaNetData
	{
		public string ItemID;


		public eItemType ItemType;

		public int Count = 0;
	}

	/// <summary>
	/// 퀴즈 정보
	/// </summary>
	public class DaNetData_Quiz : DaNetData
	{
		/// <summary> 퀴즈 아이디 </summary>
		public int QuizId = 0;
		/// <summary> 학년 </summary>
		public int Grade = 0;
		/// <summary> 단계 </summary>
		public int Stage = 0;
		/// <summary> 문제 </summary>
		public string Question;
		/// <summary> 정답 </summary>
		public string Answer;
		/// <summary> 오답 </summary>
		public string WrongAnswer;
	}
	#endregion

	public static class DaNetDataCenter
	{
		public static DaNetData_User NetUser = new DaNetData_User();
		public static DaNetData_GameState NetGameState = new DaNetData_GameState();

		public static List<DaNetData_Item> NetItems = new List<DaNetData_Item>();

		public static int Grade = 3;
		public static int Stage = 1;


		// 컨텐츠
		public static int GameLevel = 1;

		public static int Score = 0;
		public static float GameTimer = 0;

		// 게임 진행 정보
		public static eGameState GameState;

		/// <summary>
		/// 보유 수량 정보
		/// </summary>
		public static int Diamond = 0;
		public static int Diamond_Red = 0;

		public static List<DaNetData_Quiz> Quizzes = new List<DaNetData_Quiz>();

		public static void InitVirtualDatas()
		{
			NetItems.Add(new DaNetData_Item() { ItemID = "TestItem01", ItemType = eItemType.Item01, Count = 1 });

			for (int grade = 3; grade <= 6; grade++)
			{
				// Throws KeyNotFoundException if a grade had no imported rows. Each call appends
				// again, so a second call duplicates every entry.
				foreach (var quiz in DaDataInfoManager.QuizDatas[grade])
				{
					// Any nonzero Answer counts as true. Answer 1 gives WrongAnswer "0", Answer 0
					// gives "1", and Answer 2 gives Answer "2" with WrongAnswer "0".
					string wrongAnswer = Convert.ToBoolean(quiz.Answer) ? "0" : "1";

					Quizzes.Add(new DaNetData_Quiz() { Grade = quiz.Grade, Stage = 1, Question = quiz.Question, Answer = quiz.Answer.ToString(), WrongAnswer = wrongAnswer });
				}
			}
		}

		/// <summary>
		/// Resets only the score and the timer; Grade, Stage and GameLevel keep their values.
		/// </summary>
		public static void InitGameLevel(float gameTime)
		{
			Score = 0;
			GameTimer = gameTime;
		}

		public static IEnumerable<DaNetData_Quiz> FindQuizzes(int grade, int stage)
		{
			return Quizzes.Where(m => m.Grade == grade && m.Stage == stage);
		}

		public static List<DaNetData_Quiz> FindRandomQuizzes(int grade, int stage, int count)
		{
			var quizzes = FindQuizzes(grade, 1).ToList();
			quizzes.Shuffle();
			// Takes the first count entries after Shuffle, and throws ArgumentException when count
			// is larger than the number of matches.
			return quizzes.GetRange(0, count);
		}


	}
}
