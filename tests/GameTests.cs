/*
 * Plays whole levels through the simulated host: each test starts the game with Play, clicks
 * buttons by name, runs simulated seconds and then checks UI objects, static game state and
 * captured console text. Time moves only through Play.Run in 0.1 s frames, so the waits between
 * clicks decide which actor, quiz or popup is on screen at each check.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Zensator.DreamMonsterArrest;

public class GameTests
{
	/// <summary>
	/// Seconds run after each Pass or Arrest so the judged actor leaves and the next quiz is shown;
	/// Run turns this into 130 frames.
	/// </summary>
	const float ExitAndNextQuiz = 13f;

	/// <summary>
	/// Matches the exact name among UnityHost.Roots, unlike Play's Shown, which looks for the name
	/// inside the scene's Look text.
	/// </summary>
	static bool shown(string rootName)
	{
		return UnityHost.Roots.Any(r => r.name == rootName && r.activeInHierarchy);
	}

	/// <summary>
	/// Passes the person, arrests the monster, arrests the last person and waits for the level end.
	/// </summary>
	static void playThrough(HostScene scene)
	{
		// The first actor walks in during these three seconds; the retry test expects the whole
		// sequence to give two successes, one failure and a score of 20.
		Play.Run(3);
		scene.Click("Btn_Pass");
		Play.Run(ExitAndNextQuiz);
		scene.Click("Btn_Arrest");
		Play.Run(ExitAndNextQuiz);
		scene.Click("Btn_Arrest");
		Play.Run(9);
	}

	[Fact]
	public void Actors_walk_in_with_their_quiz_and_are_judged()
	{
		var output = Play.CaptureConsole();
		HostScene scene = Play.StartLevel(1);
		var quiz = scene.MainGame.Quiz;
		Play.Run(3);

		var quizzes = DaStageGameLevel.Instance.CurrentActorQuizzes;
		Assert.Equal(quizzes[0].Answer, quiz.Answer.text);
		// An answer of "0" shows the correct image, and any other value shows the incorrect one.
		Assert.Equal(quiz.Answer.text == "0", quiz.Image_Correct.gameObject.activeSelf);
		Assert.Equal(quiz.Answer.text != "0", quiz.Image_Incorrect.gameObject.activeSelf);
		Assert.Contains("<color=", quiz.Question.text + quiz.Question2.text);
		Assert.True(quiz.NextQuizButton.activeSelf);

		scene.Click("Btn_NextQuiz");
		Play.Run(2.5f);
		Assert.Equal(quizzes[1].Answer, quiz.Answer.text);
		Assert.False(quiz.NextQuizButton.activeSelf);

		scene.Click("Btn_Pass");
		Play.Run(ExitAndNextQuiz);
		Assert.Equal(10, DaNetDataCenter.Score);
		Assert.Contains("play Judgement_Success", output.ToString());

		// The next actor shows its first quiz's WrongAnswer, so passing it fails: a skeleton and
		// explosion appear within a second and health drops to 90.
		Assert.Equal(DaStageGameLevel.Instance.CurrentActorQuizzes[0].WrongAnswer, quiz.Answer.text);
		Assert.False(quiz.NextQuizButton.activeSelf);
		float timer = DaNetDataCenter.GameTimer;
		scene.Click("Btn_Pass");
		Play.Run(1);
		Assert.True(shown("Skeleton") && shown("FX_Explosion"));
		Play.Run(ExitAndNextQuiz - 1);
		Assert.Equal(90, DaStageGameLevel.Instance.LevelSetting.Health);
		Assert.True(DaNetDataCenter.GameTimer <= timer - 5);
		Assert.Contains("play Judgement_Fail", output.ToString());

		scene.Click("Btn_Arrest");
		Play.Run(2);
		Assert.Equal(2, UnityHost.Roots.Count(r => r.name == "Police"));
		Assert.Equal("90", scene.MainGame.Information.Health.text);
		Assert.Equal("1-1", scene.MainGame.Information.Level.text);
	}

	[Fact]
	public void Level_end_shows_the_result_reports_the_clear_and_retry_restarts_with_the_first_quiz()
	{
		var output = Play.CaptureConsole();
		// StageClear is expected with grade 3, stage 1, level 1, the choices StartLevel clicks
		// through in the lobby.
		HostScene scene = Play.StartLevel(1, login: "Btn_Login");
		var retry = scene.MainGame.Popup_Retry;
		playThrough(scene);

		Assert.True(retry.Root.activeSelf);
		Assert.Equal("20", retry.TotalScore.text);
		Assert.Equal("2", retry.Judgement_Success.text);
		Assert.Equal("1", retry.Judgemnet_Fail.text);
		Assert.True(retry.Icon_Success.activeSelf);
		Assert.Equal(2, retry.Stars.Count(s => s.gameObject.activeSelf));
		Assert.Contains("[NetworkManager] StageClear: grade 3, stage 1, level 1", output.ToString());

		scene.Click("Btn_RetryRetry");
		Play.Run(4);
		Assert.False(retry.Root.activeSelf);
		Assert.Equal(100, DaStageGameLevel.Instance.LevelSetting.Health);
		Assert.Equal(DaStageGameLevel.Instance.CurrentActorQuizzes[0].Answer, scene.MainGame.Quiz.Answer.text);
		Assert.True(scene.MainGame.Quiz.AnswerRoot.activeSelf);
		Assert.NotEmpty(scene.MainGame.Quiz.Question2.text);
	}

	[Fact]
	public void Timer_running_out_ends_the_level_and_the_retry_popup_returns_or_closes_to_the_lobby()
	{
		var output = Play.CaptureConsole();
		HostScene scene = Play.StartLevel(1);
		Play.Run(3);
		// With 0.05 s left, two 0.1 s frames run, so the timer runs out in the first and the fail
		// popup is up by the check; no StageClear is reported.
		DaNetDataCenter.GameTimer = 0.05f;
		Play.Run(0.2f);

		Assert.True(scene.MainGame.Popup_Retry.Root.activeSelf);
		Assert.True(scene.MainGame.Popup_Retry.Icon_Fail.activeSelf);
		Assert.DoesNotContain("StageClear", output.ToString());

		scene.Click("Btn_RetryReturn");
		Play.Run(1);
		Assert.True(scene.Lobby.LevelPopup.Root.activeSelf);

		scene.Click("DaListItem_Level1");
		Play.Run(4);
		DaNetDataCenter.GameTimer = 0.05f;
		Play.Run(0.2f);
		scene.Click("Btn_RetryClose");
		Play.Run(1);
		Assert.True(scene.Lobby.gameObject.activeInHierarchy);
		Assert.False(scene.Lobby.LevelPopup.Root.activeSelf);
	}

	[Fact]
	public void Retry_popup_stars_follow_the_share_of_successes()
	{
		HostScene scene = Play.StartLevel(1);
		playThrough(scene);
		var level = DaStageGameLevel.Instance;
		var retry = scene.MainGame.Popup_Retry;

		// playThrough's two successes stay fixed while only the actor count changes: 2 of 2 gives
		// three stars, 2 of 6 (about 33%) two, 2 of 20 (10%) one and 2 of 21 (about 9.5%) none,
		// the one case here with Icon_Fail and Fail_Flare shown.
		foreach (var (actors, stars) in new[] { (2, 3), (6, 2), (20, 1), (21, 0) })
		{
			level.SettingActors = new DaStageGameLevel.NSettingActor[actors];
			scene.MainGame.RetryPopupSetting();
			Assert.Equal(stars, retry.Stars.Count(s => s.gameObject.activeSelf));
			Assert.Equal(stars == 0, retry.Icon_Fail.activeSelf && retry.Fail_Flare.activeSelf);
		}
	}

	[Fact]
	public void Pause_help_and_prepare_stop_the_timer_while_open()
	{
		var output = Play.CaptureConsole();
		HostScene scene = Play.StartLevel(1);
		var help = scene.MainGame.Popup_Help;
		Play.Run(3);

		// Pause freezes GameTimer through two seconds of frames; after Resume it falls again.
		scene.Click("Btn_Pause");
		float timer = DaNetDataCenter.GameTimer;
		Play.Run(2);
		Assert.Equal(timer, DaNetDataCenter.GameTimer);
		scene.Click("Btn_Resume");
		Play.Run(1);
		Assert.True(DaNetDataCenter.GameTimer < timer);

		scene.Click("Btn_Help");
		scene.Click("Btn_ButtonExplain");
		Assert.True(help.ButtonExplainRoot.activeSelf);
		Assert.Equal(eGameState.Pause, DaNetDataCenter.GameState);
		// A click that hits no button closes the help popup and returns to Playing; Play.Click
		// cannot send it because it requires a shown, named button.
		UnityHost.Click(null, Play.FrameTime);
		Assert.False(help.Root.activeSelf);
		Assert.Equal(eGameState.Playing, DaNetDataCenter.GameState);

		scene.Click("Btn_Help");
		scene.Click("Btn_HowtoGame");
		// Three Next clicks from page 0 end at index 2 and three Prev clicks at 0, so the pages
		// stop at both ends rather than wrap.
		for (int i = 0; i < 3; i++)
			scene.Click("Btn_HelpNext");
		Assert.Equal(2u, help.index);
		Assert.True(help.Img_Help[2].gameObject.activeSelf && help.Text_Help[2].gameObject.activeSelf);
		for (int i = 0; i < 3; i++)
			scene.Click("Btn_HelpPrev");
		Assert.Equal(0u, help.index);
		Assert.True(help.Text_Help[0].gameObject.activeSelf);
		scene.Click("Btn_HowtoClose");
		Assert.Equal(eGameState.Playing, DaNetDataCenter.GameState);

		scene.Click("Btn_Prepare");
		Assert.Equal(eGameState.Pause, DaNetDataCenter.GameState);
		scene.Click("Btn_PrepareClose");
		Assert.Equal(eGameState.Playing, DaNetDataCenter.GameState);

		scene.Click("Btn_Item2");
		Assert.Contains("OnClick_UseItem:Item02", output.ToString());

		var level = DaStageGameLevel.Instance;
		scene.Click("Btn_Pause");
		scene.Click("Btn_PauseRetry");
		Play.Run(1);
		Assert.NotSame(level, DaStageGameLevel.Instance);
		Assert.Equal(eGameState.Playing, DaNetDataCenter.GameState);

		scene.Click("Btn_Pause");
		scene.Click("Btn_SelectStage");
		Play.Run(1);
		Assert.True(scene.Lobby.gameObject.activeInHierarchy);
	}

	[Fact]
	public void Result_popup_shows_after_two_seconds_and_leads_on()
	{
		HostScene scene = Play.StartLevel(1);
		var result = scene.MainGame.Popup_Result;
		void open()
		{
			scene.MainGame.OpenResultPopup();
			Play.Run(2.1f);
		}

		scene.MainGame.OpenResultPopup();
		Play.Run(1.9f);
		Assert.False(result.Root.activeSelf);
		Play.Run(0.2f);
		Assert.True(result.Root.activeSelf);
		scene.Click("Btn_NextLevel");
		Play.Run(1);
		Assert.Equal("1-2", scene.MainGame.Information.Level.text);

		open();
		scene.Click("Btn_ResultReturn");
		Play.Run(1);
		Assert.True(scene.Lobby.LevelPopup.Root.activeSelf);

		// From level 5, the last of the stage's five, Next Level leads to the stage popup instead.
		scene.Click("DaListItem_Level5");
		Play.Run(1);
		open();
		scene.Click("Btn_NextLevel");
		Play.Run(1);
		Assert.True(scene.Lobby.StagePopup.Root.activeSelf);

		scene.Click("Btn_Stage1");
		scene.Click("DaListItem_Level1");
		Play.Run(1);
		open();
		scene.Click("Btn_ResultClose");
		Play.Run(1);
		Assert.True(scene.Lobby.gameObject.activeInHierarchy);
		Assert.False(scene.Lobby.StagePopup.Root.activeSelf);
	}

	[Fact]
	public void Tutorial_shows_the_how_to_pages_and_teaches_pass_then_arrest()
	{
		HostScene scene = Play.StartLevel(1);
		Assert.False(scene.Tutorial.gameObject.activeSelf);
		Assert.False(scene.MainGame.Popup_Help.HowtoGameRoot.activeSelf);

		scene = Play.StartLevel(1, tutorial: true);
		Assert.True(scene.MainGame.Popup_Help.HowtoGameRoot.activeSelf);
		Assert.True(scene.Tutorial.gameObject.activeSelf);
		scene.Click("Btn_HowtoClose");
		Play.Run(3);
		// Pass stays locked at first while the tutorial dialog shows, then only Pass is unlocked,
		// then after the pass only Arrest.
		Assert.False(scene.FindButton("Btn_Pass").interactable);
		Assert.NotEmpty(scene.Tutorial.Setting.DialogText.text);

		Play.Run(14);
		Assert.True(scene.FindButton("Btn_Pass").interactable);
		Assert.False(scene.FindButton("Btn_Arrest").interactable);
		scene.Click("Btn_Pass");
		Play.Run(ExitAndNextQuiz);
		Assert.False(scene.FindButton("Btn_Pass").interactable);
		Assert.True(scene.FindButton("Btn_Arrest").interactable);

		scene.Click("Btn_Arrest");
		Play.Run(8);
		// After the arrest the tutorial ends: its flag is cleared, its object is gone and Pass
		// unlocks again.
		Assert.False(scene.MainGame.TutorialWindow.IsTutorial);
		Assert.True(scene.Tutorial == null);
		Assert.True(scene.FindButton("Btn_Pass").interactable);
	}

	[Fact]
	public void Restarting_during_the_tutorial_plays_the_level_unlocked()
	{
		HostScene scene = Play.StartLevel(1, tutorial: true);
		scene.Click("Btn_HowtoClose");
		Play.Run(4);
		scene.Click("Btn_Restart");
		Play.Run(20);

		Assert.True(scene.FindButton("Btn_Pass").interactable);
		Assert.False(scene.Shown("TutorialBlock"));
	}

	[Fact]
	public void Quiz_text_colours_keywords_and_splits_at_the_hash()
	{
		HostScene scene = Play.Start();
		string quiz = "띄어쓰기가 옳고 그름을 답하세요.#나는 학교에#갑니다.";

		// The string is rewritten in place with red keyword tags, then split at the first '#': the
		// later '#' ends up as a newline and the space in the second half as a blue caret, while
		// text with no '#' gives a fixed prompt first and itself whole second.
		scene.MainGame.EmphasizeKeyword(ref quiz);
		scene.MainGame.SeparateQuiz(quiz, out string q1, out string q2);
		scene.MainGame.SeparateQuiz("O X 퀴즈", out string whole1, out string whole2);

		Assert.Equal("<color=red>띄어쓰기</color>가 <color=red>옳고 그름</color>을 답하세요.", q1);
		Assert.Equal("나는<color=blue>^</color>학교에\n갑니다.", q2);
		Assert.Equal("정답을 고르시오.", whole1);
		Assert.Equal("O X 퀴즈", whole2);
	}
}
