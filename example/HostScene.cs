// The host example's scene: what the Unity editor's scene and Resources would hold, built in code.
// The root (DaRoot, JSceneManager, JSoundManager) with the two scenes, the Canvas with the three
// windows and every object their fields name, the prefabs and the clips. Tests build it too.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zensator;
using Zensator.DreamHistory;
using Zensator.DreamMonsterArrest;

/// <summary>
/// Builds in code the whole scene of the host example and registers the resources it loads by path,
/// so the game runs without the Unity editor. Build resets the host, registers prefab factories and
/// sound clips and sets the page URL. It then creates the DaRoot object inactive, wires its
/// managers, its two scenes and the three windows into its fields, and activates it last. The
/// windows hang under a separate Canvas object and start hidden, and every Button in it is made by
/// one helper that gives it two images and its click handler. FindButton and Look read only the
/// shown part of the Canvas.
/// </summary>
public class HostScene
{
	public GameObject Root;
	public GameObject Canvas;
	public DaWindow_Lobby Lobby;
	public DaWindow_MainGame MainGame;
	public DaWindow_Tutorial Tutorial;

	/// <summary>
	/// Builds the scene anew, with the page URL, and activates the root, as starting the game does.
	/// </summary>
	public static HostScene Build(string url = "")
	{
		UnityHost.Reset();
		registerResources();
		// Set before the root is activated at the end, so startup code that reads the stage query
		// through JUtil.GetStageInUrl already sees this URL.
		Application.absoluteURL = url;

		var scene = new HostScene();
		scene.Root = new GameObject("DaRoot");
		// Kept inactive while components are added and fields are wired; under Unity's rules,
		// Awake and OnEnable of its components wait until activation, when every reference below
		// is set.
		scene.Root.SetActive(false);
		var root = scene.Root.AddComponent<DaRoot>();
		// JSceneManager sits on the scenes' parent because ChangeScene searches its own children,
		// inactive ones included, and matches them by GameObject name.
		root.Manager.SceneManager = scene.Root.AddComponent<JSceneManager>();
		root.Manager.SoundManager = scene.Root.AddComponent<JSoundManager>();
		root.Manager.Scene_Lobby = add<DaScene_Lobby>(scene.Root, "DaScene_Lobby", false);
		root.Manager.Scene_MainGame = add<DaScene_MainGame>(scene.Root, "DaScene_MainGame", false);
		root.GameSetting.DataInfoJson = Resources.Load<TextAsset>("99. DataInfo/DaQuizTable");

		scene.Canvas = new GameObject("Canvas");
		root.Manager.MainCanvas = scene.Canvas.AddComponent<Canvas>();
		scene.Lobby = buildLobby(scene.Canvas);
		scene.MainGame = buildMainGame(scene.Canvas);
		// The tutorial is built after the main game because it looks up the main game's buttons by
		// name.
		scene.Tutorial = buildTutorial(scene.Canvas, scene.MainGame);

		// The lobby scene takes the windows' GameObjects, while the main game scene takes the
		// window components themselves.
		root.Scene_Lobby.Window_Lobby = scene.Lobby.gameObject;
		root.Scene_Lobby.Window_Maingame = scene.MainGame.gameObject;
		root.Scene_Lobby.Window_Tutorial = scene.Tutorial.gameObject;
		root.Scene_MainGame.Setting.Window_MainGame = scene.MainGame;
		root.Scene_MainGame.Setting.Window_Tutorial = scene.Tutorial;

		scene.Root.SetActive(true);
		return scene;
	}

	/// <summary>
	/// The shown button of that name under the Canvas, or null.
	/// </summary>
	public Button FindButton(string name)
	{
		// Without the includeInactive flag, only objects active in the hierarchy are searched, so
		// a button in a hidden popup gives null; when two buttons share a name, the first in
		// hierarchy order wins.
		return Canvas.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == name);
	}

	/// <summary>
	/// Writes the shown texts, buttons (locked ones marked) and images under the Canvas.
	/// </summary>
	public void Look(TextWriter output)
	{
		look(Canvas.transform, 0, output);
	}

	/// <summary>
	/// Walks the children depth first, with two spaces of indent per level. An object that is not
	/// activeSelf is skipped together with its whole subtree, while a shown button or text still
	/// has its children listed. A button prints as [name], with (locked) when it is not
	/// interactable, and a non-empty text prints as name: text. Any other object whose Image is
	/// filled above zero prints as &lt;name&gt;, and images named Img_ are left out. For example, a
	/// shown Btn_Start under Window_Lobby prints at depth 1 as two spaces followed by [Btn_Start].
	/// </summary>
	static void look(Transform transform, int depth, TextWriter output)
	{
		foreach (Transform child in transform)
		{
			GameObject go = child.gameObject;
			if (!go.activeSelf)
				continue;

			string indent = new string(' ', depth * 2);
			var button = go.GetComponent<Button>();
			var text = go.GetComponent<Text>();
			if (button != null)
				output.WriteLine($"{indent}[{go.name}]{(button.interactable ? "" : " (locked)")}");
			else if (text != null && text.text.Length > 0)
				output.WriteLine($"{indent}{go.name}: {text.text}");
			else if (go.GetComponent<Image>()?.fillAmount > 0 && !go.name.StartsWith("Img_"))
				output.WriteLine($"{indent}<{go.name}>");
			look(child, depth + 1, output);
		}
	}

	static void registerResources()
	{
		// Six stages, each with five levels, nine humans and one background; stage 1 registers
		// Human10 to Human18 and Background_Stage1.
		for (int stage = 1; stage <= 6; stage++)
		{
			// A stage's monster is the stage number modulo the count of eActorType; with four
			// kinds, stages 1 to 6 get Skeleton, Ghost, Orc, Goblin, Skeleton, Ghost.
			eActorType monster = (eActorType)(stage % Enum.GetValues(typeof(eActorType)).Length);
			for (int level = 1; level <= 5; level++)
			{
				// The factory captures monster, which is declared inside the stage loop, so each
				// stage's levels keep their own kind; the paths run from GameLevel01-01 to
				// GameLevel06-05.
				UnityHost.RegisterPrefab($"02. Levels/GameLevel{stage:00}-{level:00}", () => buildLevel(monster));
			}
			for (int id = 0; id <= 8; id++)
			{
				// name is declared anew in each iteration for the same reason, since a captured
				// for variable would be shared by every factory.
				string name = $"Human{stage}{id}";
				UnityHost.RegisterPrefab($"01. Actors/Humans/{name}", () => buildActor(name));
			}
			string background = $"Background_Stage{stage}";
			UnityHost.RegisterPrefab($"04. Background/{background}", () => blank(background));
		}
		// Each monster prefab is named after its enum value, and buildActor gives the object that
		// same name.
		foreach (string name in Enum.GetNames(typeof(eActorType)))
			UnityHost.RegisterPrefab($"01. Actors/Monsters/{name}", () => buildActor(name));
		UnityHost.RegisterPrefab("01. Actors/Humans/Police", () => buildActor("Police"));
		foreach (string name in new[] { "FX_Success", "FX_Fail", "FX_Explosion" })
			UnityHost.RegisterPrefab($"03. FX/{name}", () => blank(name));
		// These are loaded by name later, since JSoundManager calls Resources.Load with the clip
		// name.
		foreach (string name in new[] { "BGM_Lobby", "BGM_InGame", "Sound_Click", "Sound_JudgementButton", "Judgement_Success", "Judgement_Fail" })
			UnityHost.RegisterClip(name);
	}

	/// <summary>
	/// A level: a person with two quizzes, a monster, then a person.
	/// </summary>
	static GameObject buildLevel(eActorType monster)
	{
		GameObject go = blank("GameLevel");
		// Of the three entries, only the first sets a quiz count and only the second is a monster;
		// the third keeps every default.
		go.AddComponent<DaStageGameLevel>().SettingActors = new[]
		{
			new DaStageGameLevel.NSettingActor { QuizCount = 2 },
			new DaStageGameLevel.NSettingActor { IsMonster = true, ActorType = monster },
			new DaStageGameLevel.NSettingActor(),
		};
		return go;
	}

	static GameObject buildActor(string name)
	{
		GameObject go = blank(name);
		go.AddComponent<DaStageActor>();
		// The Animator goes on a child named Model, not on the actor's root.
		add<Animator>(go, "Model");
		return go;
	}

	/// <summary>
	/// A prefab's root is built inactive; Instantiate activates it in place.
	/// </summary>
	static GameObject blank(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static DaWindow_Lobby buildLobby(GameObject canvas)
	{
		// The window is created inactive, like every popup panel below, so Look and FindButton
		// skip it until something activates it.
		var w = add<DaWindow_Lobby>(canvas, "Window_Lobby", false);
		GameObject go = w.gameObject;
		button(go, "Btn_Start", w.OnClickLogin_Open);
		button(go, "Btn_Menu", w.OnClick_OpenLobbyPopup);
		button(go, "Btn_Tutorial", w.OnClick_Open_PopupTryTutorial);
		button(go, "Btn_Exit", w.OnClick_Exit);

		w.LobbyPopup.Root = panel(go, "LobbyPopup");
		button(w.LobbyPopup.Root, "Btn_MyInfo", w.OnClickInfo_Open);
		button(w.LobbyPopup.Root, "Btn_Rank", w.OnClickRank_Open);
		button(w.LobbyPopup.Root, "Btn_MenuClose", w.OnClick_ClosePopup);

		w.LoginPopup.Root = panel(go, "LoginPopup");
		// The login panel is the popup's root itself, not a child of it.
		w.LoginPopup.LoginPanel = w.LoginPopup.Root;
		w.LoginPopup.UserID = add<InputField>(w.LoginPopup.Root, "UserID");
		w.LoginPopup.UserPassword = add<InputField>(w.LoginPopup.Root, "UserPassword");
		button(w.LoginPopup.Root, "Btn_Login", w.OnClickLogin_OpenStage);
		button(w.LoginPopup.Root, "Btn_Guest", w.OnClickGrade_GradeSelect);
		button(w.LoginPopup.Root, "Btn_LoginClose", w.OnClickLogin_Close);

		w.SignUpPopup.Root = panel(go, "SignUpPopup");

		w.GradePopup.Root = panel(go, "GradePopup");
		for (int grade = 3; grade <= 6; grade++)
		{
			// Copied in each iteration because the lambda would otherwise capture the shared loop
			// variable, and every grade button would pass 7, its value after the loop; the stage
			// and level loops below copy for the same reason, which would otherwise give 7 and 6.
			int selected = grade;
			button(w.GradePopup.Root, $"Btn_Grade{grade}", () => w.GradeSelect(selected));
		}
		button(w.GradePopup.Root, "Btn_GradeClose", w.OnClick_ClosePopup);

		w.StagePopup.Root = panel(go, "StagePopup");
		for (int stage = 1; stage <= 6; stage++)
		{
			int selected = stage;
			button(w.StagePopup.Root, $"Btn_Stage{stage}", () => w.OnClickStage_Select(selected));
		}
		button(w.StagePopup.Root, "Btn_StageBack", w.OnClickStage_Close);

		w.LevelPopup.Root = panel(go, "LevelPopup");
		for (int level = 1; level <= 5; level++)
		{
			int selected = level;
			// The list item is itself the button, with its level text and three star images as
			// children.
			GameObject item = button(w.LevelPopup.Root, $"DaListItem_Level{level}", () => w.OnClickLevel_Select(selected)).gameObject;
			add<Text>(item, "TextLevel");
			for (int star = 1; star <= 3; star++)
				add<Image>(item, $"Star{star}");
		}
		button(w.LevelPopup.Root, "Btn_LevelBack", w.OnClickLevel_Close);

		w.MyInfoPopup.Root = panel(go, "MyInfoPopup");
		button(w.MyInfoPopup.Root, "Btn_MyInfoClose", w.OnClick_ClosePopup);

		w.RankPopup.Root = panel(go, "RankPopup");
		w.RankPopup.ListViewRoot = child(w.RankPopup.Root, "ListView").transform;
		button(w.RankPopup.Root, "Btn_RankClose", w.OnClickRank_Close);

		w.TryTutorialPopup.Root = panel(go, "TryTutorialPopup");
		button(w.TryTutorialPopup.Root, "Btn_EnterTutorial", w.OnClick_EnterTutorial);
		button(w.TryTutorialPopup.Root, "Btn_RejectTutorial", w.OnClick_RejectTutorial);
		return w;
	}

	static DaWindow_MainGame buildMainGame(GameObject canvas)
	{
		var w = add<DaWindow_MainGame>(canvas, "Window_MainGame", false);
		GameObject go = w.gameObject;
		w.BackGrounds.BackGroundCanvas = add<Canvas>(go, "BackGroundCanvas");
		w.TutorialWindow.WindowRoot = child(go, "TutorialGuide");
		w.TutorialWindow.TutorialText = add<Text>(w.TutorialWindow.WindowRoot, "TutorialText");

		w.Information.Level = add<Text>(go, "Level");
		w.Information.Timer = add<Text>(go, "Timer");
		w.Information.Score = add<Text>(go, "Score");
		w.Information.Health = add<Text>(go, "Health");
		for (int item = 0; item < 3; item++)
		{
			int selected = item;
			// Each item button gets a Count text child, stored at the item's index in ItemCounts,
			// which must already hold three slots; Btn_Item1 to Btn_Item3 call OnClick_UseItem
			// with 0 to 2.
			w.ItemWindow.ItemCounts[item] = add<Text>(button(go, $"Btn_Item{item + 1}", () => w.OnClick_UseItem(selected)).gameObject, "Count");
		}

		w.Quiz.QuizRoot = child(go, "QuizRoot");
		w.Quiz.Image_QuestionUpperFrame = add<Image>(w.Quiz.QuizRoot, "QuestionUpperFrame");
		w.Quiz.PictureIcon = add<Image>(w.Quiz.QuizRoot, "PictureIcon");
		w.Quiz.Question = add<Text>(w.Quiz.QuizRoot, "Question");
		w.Quiz.Question2 = add<Text>(w.Quiz.QuizRoot, "Question2");
		w.Quiz.AnswerRoot = child(w.Quiz.QuizRoot, "AnswerRoot");
		w.Quiz.Answer = add<Text>(w.Quiz.AnswerRoot, "Answer");
		w.Quiz.Image_Correct = add<Image>(w.Quiz.AnswerRoot, "Mark_O");
		w.Quiz.Image_Incorrect = add<Image>(w.Quiz.AnswerRoot, "Mark_X");
		w.Quiz.NextQuizButton = button(w.Quiz.QuizRoot, "Btn_NextQuiz", w.OnClick_NextQuiz).gameObject;

		button(go, "Btn_Pass", w.OnClick_EntranceApproved);
		button(go, "Btn_Arrest", w.OnClick_EntranceRejected);
		button(go, "Btn_Return", w.OnClick_ToLobby);
		button(go, "Btn_Restart", w.OnClick_Retry);
		button(go, "Btn_Pause", w.OnClickPause_Open);
		button(go, "Btn_Help", w.OnClickHelp_PopupOpen);
		button(go, "Btn_Prepare", w.OnClickPrepareService_Open);

		w.Popup_Pause.Root = panel(go, "PausePopup");
		button(w.Popup_Pause.Root, "Btn_Resume", w.OnClickPause_Close);
		button(w.Popup_Pause.Root, "Btn_PauseRetry", w.OnClickPause_Retry);
		button(w.Popup_Pause.Root, "Btn_SelectStage", w.OnClickPause_SelectStage);

		var help = w.Popup_Help;
		help.Root = panel(go, "HelpPopup");
		help.HelpPageRoot = child(help.Root, "HelpPage");
		button(help.HelpPageRoot, "Btn_ButtonExplain", w.OnClick_OpenButtonExplain);
		button(help.HelpPageRoot, "Btn_HowtoGame", w.OnClick_OpenHowtoGame);
		button(help.HelpPageRoot, "Btn_HelpClose", w.OnClickHelp_PopupClose);
		// ButtonExplain and HowtoGame start hidden, while HelpPage is active inside the hidden
		// popup.
		help.ButtonExplainRoot = child(help.Root, "ButtonExplain", false);
		add<Text>(help.ButtonExplainRoot, "Explain").text = "통과: 사람을 들여보내요. 체포: 몬스터를 잡아요. (click: 닫기)";
		help.HowtoGameRoot = child(help.Root, "HowtoGame", false);
		help.ImageAreaRoot = child(help.HowtoGameRoot, "ImageArea");
		help.TextAreaRoot = child(help.HowtoGameRoot, "TextArea");
		string[] pages = { "1/3 사람은 퀴즈의 정답을 말해요.", "2/3 몬스터는 오답을 말해요.", "3/3 사람은 통과, 몬스터는 체포!" };
		// Here the page strings only give the count and the index, making HelpImage1 to HelpImage3
		// and HelpText1 to HelpText3; the loop below fills the texts from the same array.
		help.Img_Help = pages.Select((p, i) => add<Image>(help.ImageAreaRoot, $"HelpImage{i + 1}")).ToArray();
		help.Text_Help = pages.Select((p, i) => add<Text>(help.TextAreaRoot, $"HelpText{i + 1}")).ToArray();
		for (int i = 0; i < pages.Length; i++)
			help.Text_Help[i].text = pages[i];
		button(help.HowtoGameRoot, "Btn_HelpPrev", w.OnClickHelp_PreviousPage);
		button(help.HowtoGameRoot, "Btn_HelpNext", w.OnClickHelp_NextPage);
		button(help.HowtoGameRoot, "Btn_HowtoClose", w.OnClick_CloseHowtoGame);

		var retry = w.Popup_Retry;
		retry.Root = panel(go, "RetryPopup");
		retry.Icon_Success = add<Image>(retry.Root, "Icon_Success").gameObject;
		retry.Icon_Fail = add<Image>(retry.Root, "Icon_Fail").gameObject;
		retry.Fail_Flare = add<Image>(retry.Root, "Fail_Flare").gameObject;
		retry.TotalScore = add<Text>(retry.Root, "TotalScore");
		retry.Judgement_Success = add<Text>(retry.Root, "SuccessCount");
		retry.Judgemnet_Fail = add<Text>(retry.Root, "FailCount");
		retry.Stars = Enumerable.Range(1, 3).Select(i => add<Image>(retry.Root, $"RetryStar{i}")).ToArray();
		button(retry.Root, "Btn_RetryRetry", w.OnClickRetry_Retry);
		button(retry.Root, "Btn_RetryClose", w.OnClickRetry_Close);
		button(retry.Root, "Btn_RetryReturn", w.OnClickRetry_Return);

		w.Popup_Result.Root = panel(go, "ResultPopup");
		w.Popup_Result.Score = add<Text>(w.Popup_Result.Root, "ResultScore");
		button(w.Popup_Result.Root, "Btn_NextLevel", w.OnClickResult_NextLevel);
		button(w.Popup_Result.Root, "Btn_ResultClose", w.OnClickResult_Close);
		button(w.Popup_Result.Root, "Btn_ResultReturn", w.OnClickResult_Return);

		w.Popup_PrepareService.Root = panel(go, "PreparePopup");
		button(w.Popup_PrepareService.Root, "Btn_PrepareClose", w.OnClickPrepareService_Close);

		w.BlockImage.BlockImage = add<Image>(go, "BlockImage").gameObject;
		return w;
	}

	static DaWindow_Tutorial buildTutorial(GameObject canvas, DaWindow_MainGame main)
	{
		var t = add<DaWindow_Tutorial>(canvas, "Window_Tutorial", false);
		t.Setting.MainGameWindowRoot = main.gameObject;
		t.Setting.TutorialWindowRoot = t.gameObject;
		t.Setting.Background = add<Image>(t.gameObject, "DialogBackground");
		t.Setting.DialogText = add<Text>(t.gameObject, "Dialog");
		t.Setting.Arrow = add<Image>(t.gameObject, "Arrow").gameObject;
		t.Setting.BlockImage = add<Image>(t.gameObject, "TutorialBlock");

		// Searches with inactive objects included, since the main game window and its popups are
		// still inactive at this point; First throws when a name is missing, so each of these
		// buttons must be made in buildMainGame.
		GameObject shown(string name) => main.GetComponentsInChildren<Button>(true).First(b => b.name == name).gameObject;
		t.Buttons.PassButtonRoot = shown("Btn_Pass");
		t.Buttons.ArrestButtonRoot = shown("Btn_Arrest");
		t.Buttons.ReturnButtonRoot = shown("Btn_Return");
		t.Buttons.PauseButtonRoot = shown("Btn_Pause");
		t.Buttons.HelpButtonRoot = shown("Btn_Help");
		t.Buttons.NextQuizButtonRoot = shown("Btn_NextQuiz");
		return t;
	}

	/// <summary>
	/// A button as the prefab Da_UI_ButtonBase has it: the Button, its two images, the handler.
	/// </summary>
	static Button button(GameObject parent, string name, UnityAction onClick)
	{
		// The Button sits on an active child, and its Img_Normal and Img_Press children are the
		// images that Look leaves out by their prefix.
		var button = add<Button>(parent, name);
		add<Image>(button.gameObject, "Img_Normal");
		add<Image>(button.gameObject, "Img_Press");
		button.gameObject.AddComponent<Da_UI_ButtonBase>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static GameObject panel(GameObject parent, string name)
	{
		return add<Image>(parent, name, false).gameObject;
	}

	static T add<T>(GameObject parent, string name, bool active = true) where T : Component, new()
	{
		return child(parent, name, active).AddComponent<T>();
	}

	static GameObject child(GameObject parent, string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		go.transform.SetParent(parent.transform);
		return go;
	}
}
