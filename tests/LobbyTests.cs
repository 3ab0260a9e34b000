/*
 * Drives the lobby through the simulated host: each test starts the game as a guest with Play,
 * clicks through its popups by button name and checks which popup roots are active, what the level
 * popup lists and what is logged to the console. The chosen grade, stage and level end up in
 * DaNetDataCenter and the level label.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zensator.DreamHistory;
using Zensator.DreamMonsterArrest;

public class LobbyTests
{
	[Fact]
	public void Start_loads_the_quizzes_and_opens_the_lobby_with_its_music()
	{
		var output = Play.CaptureConsole();
		HostScene scene = Play.Start();

		// Quiz data for grades 3 to 6 is loaded by the time the lobby shows; the keys are sorted
		// before comparing.
		Assert.Equal(new[] { 3, 4, 5, 6 }, DaDataInfoManager.QuizDatas.Keys.OrderBy(k => k));
		Assert.True(scene.Lobby.gameObject.activeInHierarchy);
		Assert.True(scene.Shown("[Btn_Start]"));
		Assert.Contains("[Sound] play BGM_Lobby", output.ToString());
	}

	[Fact]
	public void Lobby_menu_popups_open_and_close()
	{
		HostScene scene = Play.Start();

		scene.Click("Btn_Menu");
		scene.Click("Btn_MyInfo");
		Assert.True(scene.Lobby.MyInfoPopup.Root.activeSelf);
		Assert.False(scene.Lobby.LobbyPopup.Root.activeSelf);
		scene.Click("Btn_MyInfoClose");
		Assert.False(scene.Lobby.MyInfoPopup.Root.activeSelf);

		scene.Click("Btn_Menu");
		scene.Click("Btn_Rank");
		Assert.True(scene.Lobby.RankPopup.Root.activeSelf);
		// Closing the ranking opens the login popup.
		scene.Click("Btn_RankClose");
		Assert.True(scene.Lobby.LoginPopup.Root.activeSelf);
		scene.Click("Btn_LoginClose");
		Assert.False(scene.Lobby.LoginPopup.Root.activeSelf);
	}

	[Fact]
	public void Try_tutorial_is_offered_until_rejected()
	{
		HostScene scene = Play.Start();

		scene.Click("Btn_Tutorial");
		Assert.True(scene.Lobby.TryTutorialPopup.Root.activeSelf);
		// Rejecting turns the tutorial off and stops the offer: a second click opens no popup.
		scene.Click("Btn_RejectTutorial");
		Assert.False(scene.MainGame.TutorialWindow.IsTutorial);

		scene.Click("Btn_Tutorial");
		Assert.False(scene.Lobby.TryTutorialPopup.Root.activeSelf);
	}

	[Fact]
	public void Login_grade_stage_and_level_open_the_main_game_with_that_level()
	{
		var output = Play.CaptureConsole();
		HostScene scene = Play.Start();

		scene.Click("Btn_Start");
		scene.Click("Btn_Login");
		Assert.True(NetworkManager.isLogin);
		Assert.Contains("[NetworkManager] Login", output.ToString());
		scene.Click("Btn_Grade4");
		Assert.True(scene.Lobby.StagePopup.Root.activeSelf);
		// Each Back steps one popup back: from stages to login, from levels to stages.
		scene.Click("Btn_StageBack");
		Assert.True(scene.Lobby.LoginPopup.Root.activeSelf);
		scene.Click("Btn_Login");
		scene.Click("Btn_Grade4");
		scene.Click("Btn_Stage2");
		scene.Click("Btn_LevelBack");
		Assert.True(scene.Lobby.StagePopup.Root.activeSelf);
		scene.Click("Btn_Stage2");

		var titles = scene.Lobby.LevelPopup.Titles.Select(t => t.text);
		// Stars holds three entries per level, so level i uses indices 3i to 3i+2; stage 2 of
		// grade 4 expects 1, 1, 2, 2 and 3 shown.
		var stars = Enumerable.Range(0, 5).Select(level => Enumerable.Range(0, 3).Count(star => scene.Lobby.LevelPopup.Stars[level * 3 + star].activeSelf));
		Assert.Equal(new[] { "1", "2", "3", "4", "5" }, titles);
		Assert.Equal(new[] { 1, 1, 2, 2, 3 }, stars);

		scene.Click("DaListItem_Level3");
		Play.Run(1);
		// Choosing level 3 hides the lobby, creates the game level, labels it 2-3 and keeps grade
		// 4.
		Assert.False(scene.Lobby.gameObject.activeSelf);
		Assert.NotNull(DaScene_MainGame.Instance.GetGameLevel);
		Assert.Equal("2-3", scene.MainGame.Information.Level.text);
		Assert.Equal(4, DaNetDataCenter.Grade);
	}

	[Fact]
	public void A_stage_in_the_page_url_opens_the_level_popup_at_once()
	{
		// stage=2 in the page URL skips the stage popup once a grade is chosen; a stage of 7, a
		// non-number and no stage all lead to the stage popup instead.
		HostScene scene = Play.Start("https://school.test/game?mode=web&stage=2");
		scene.Click("Btn_Start");
		scene.Click("Btn_Guest");
		scene.Click("Btn_Grade3");

		Assert.True(scene.Lobby.LevelPopup.Root.activeSelf);
		Assert.Equal(2, DaNetDataCenter.Stage);
		Assert.False(scene.MainGame.TutorialWindow.IsTutorial);

		foreach (string url in new[] { "https://school.test/game?stage=7", "https://school.test/game?stage=two", "https://school.test/game" })
		{
			scene = Play.Start(url);
			scene.Click("Btn_Start");
			scene.Click("Btn_Guest");
			scene.Click("Btn_Grade3");
			Assert.True(scene.Lobby.StagePopup.Root.activeSelf, url);
		}
	}

	[Fact]
	public void Exit_tells_the_network_manager_and_quits()
	{
		var output = Play.CaptureConsole();
		HostScene scene = Play.Start();

		// Exit both logs QuitGame and asks the host to quit.
		scene.Click("Btn_Exit");

		Assert.Contains("[NetworkManager] QuitGame", output.ToString());
		Assert.True(UnityHost.QuitRequested);
	}

	[Fact]
	public void A_click_plays_one_click_sound_also_after_returning_to_the_lobby()
	{
		HostScene scene = Play.StartLevel(1);
		scene.Click("Btn_Return");
		Play.Run(1);
		Assert.True(scene.Lobby.gameObject.activeInHierarchy);

		// Capture starts after the return, so the single match counts only the menu click.
		var output = Play.CaptureConsole();
		scene.Click("Btn_Menu");

		Assert.Single(Regex.Matches(output.ToString(), "play Sound_Click"));
	}

	[Fact]
	public void A_pressed_button_shows_its_press_image_until_released()
	{
		HostScene scene = Play.Start();
		var button = scene.FindButton("Btn_Menu").GetComponent<Da_UI_ButtonBase>();
		var trigger = button.GetComponent<EventTrigger>();
		// Invokes the trigger's one entry of that type; Single fails if there are none or several.
		void send(EventTriggerType type) => trigger.triggers.Single(e => e.eventID == type).callback.Invoke(new PointerEventData());

		send(EventTriggerType.PointerEnter);
		send(EventTriggerType.PointerDown);
		Assert.True(button.Base.PressImage.gameObject.activeSelf);
		Assert.False(button.Base.NormalImage.gameObject.activeSelf);

		send(EventTriggerType.PointerUp);
		Assert.False(button.Base.PressImage.gameObject.activeSelf);
		Assert.True(button.Base.NormalImage.gameObject.activeSelf);
	}
}
