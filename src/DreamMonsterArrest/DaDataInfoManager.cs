/*
 * Keeps quiz rows for grades 3 to 6 in lists keyed by grade, on top of the shared JDataInfoManager
 * load flow. LoadAll makes sure an instance exists, clears it and reads the TextAsset into it.
 * ImportExcelDatas fills the lists from four sheets.
 */
using System;
using System.Collections.Generic;
using FlexFramework.Excel;
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
	[Serializable]
	public class DaDataInfoManager : JDataInfoManager
	{
		public static DaDataInfoManager Instance { get { return _instance as DaDataInfoManager; } }

		public static Dictionary<int, List<DaDataInfo_Quiz>> QuizDatas { get { return Instance._quizData; } }

		Dictionary<int, List<DaDataInfo_Quiz>> _quizData = new Dictionary<int, List<DaDataInfo_Quiz>>();
		
		// ※ 참고. 싱글톤 사용하지 않고 직접 DataManager.Instance 함
		protected DaDataInfoManager() { }

		/// <summary>
		/// _quizData is private, so the base reflection pass over public fields misses it, and it
		/// is cleared here instead.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			_quizData.Clear();
		}

		public static void LoadAll(TextAsset jsonText)
		{
			int LoadType = 1;

			// ※ 복잡성 배제! 따라서 virtual(가상) Instance 멤버를 사용하지 않음
			if (JDataInfoManager._instance == null) 
				JDataInfoManager._instance = new DaDataInfoManager();

			JDataInfoManager._instance.Clear();

			if (LoadType == 1)
				JDataInfoManager._instance.ReadAllBinaryDataInfos(jsonText.bytes);
			else
				JDataInfoManager._instance.ReadAllJsonText(jsonText.text);
		}

		public override void ImportExcelDatas(WorkBook workBook)
		{
			Action<DaDataInfo_Quiz> addQuiz = (di) =>
			{
				if (di.Grade < 3 || di.Grade > 6)
					return;

				// The list comes from the row's Grade column, not the sheet. A row with Grade 5 on
				// sheet Grade3 goes into list 5, and a row with Grade 7 is dropped.
				if (!_quizData.TryGetValue(di.Grade, out var data))
				{
					data = new List<DaDataInfo_Quiz>();
					_quizData.Add(di.Grade, data);
				}
				data.Add(di);
			};

			LoadExcelSheet<DaDataInfo_Quiz>(workBook, "Grade3").ForEach(addQuiz);
			LoadExcelSheet<DaDataInfo_Quiz>(workBook, "Grade4").ForEach(addQuiz);
			LoadExcelSheet<DaDataInfo_Quiz>(workBook, "Grade5").ForEach(addQuiz);
			LoadExcelSheet<DaDataInfo_Quiz>(workBook, "Grade6").ForEach(addQuiz);
		}

		public override void OnLoad()
		{
			foreach (var pair in _quizData)
			{
				foreach (var d in pair.Value)
				{
					d.OnDeserialized();
				}
			}
		}

		public override void CloneDataInfos(JDataInfoManager src)
		{
			// Shares the source's dictionary object instead of copying its entries.
			_quizData = ((DaDataInfoManager)src)._quizData;
		}
	}
}
