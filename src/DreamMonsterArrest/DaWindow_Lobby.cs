/*
 * Drives the lobby through nine popup panels kept in an array indexed by ePopupType; OpenPopup
 * shows exactly one and hides the rest. Button handlers move between the login, grade, stage,
 * level, info, rank and tutorial popups and store the chosen grade, stage and level in
 * DaNetDataCenter. Choosing a level fades out and switches to the main-game scene, which reads
 * those stored values. Awake finds the level list's titles and star icons by name under the level
 * popup once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

namespace Zensator.DreamMonsterArrest
{
	public class DaWindow_Lobby : JWindow_base
	{

        public static DaWindow_Lobby Instance;

        // Popup
        public enum ePopupType 
        {
            Lobby,
            Login,
            SignUp,
            Grade,
            Stage,
            Level,
            MyInfo,
            Rank,
            TryTutorial,
            /// <summary>
            /// Count marker that sizes _popups. Awake fills every index below it, and OpenPopup and
            /// CloseAllPopup touch every slot.
            /// </summary>
            Max,
        }

        public NLobbyPopup LobbyPopup = new NLobbyPopup();
        public NLoginPopup LoginPopup = new NLoginPopup();
        public NSignUpPopup SignUpPopup = new NSignUpPopup();
        public NGradePopup GradePopup = new NGradePopup();
        public NStagePopup StagePopup = new NStagePopup();
        public NLevelPopup LevelPopup = new NLevelPopup();
        public NInfoPopup MyInfoPopup = new NInfoPopup();
        public NRankPopup RankPopup = new NRankPopup();
        public NTryTutorial TryTutorialPopup = new NTryTutorial();

        [System.Serializable]
        public class NPopupBase
        {
            public GameObject Root;
        }

        [System.Serializable]
        public class NLobbyPopup : NPopupBase
        { }

        [System.Serializable]
        public class NLoginPopup : NPopupBase
        {
            public GameObject LoginPanel;
            public InputField UserID;
            public InputField UserPassword;
        }

        [System.Serializable]
        public class NSignUpPopup : NPopupBase
        {
            public GameObject SingupPanel;
            public InputField UserID;
            public InputField NickName;
            public InputField Password;
            public InputField CheckPassword;
            public InputField EMail;
        }

        [System.Serializable]
        public class NGradePopup : NPopupBase
        { }

        [System.Serializable]
        public class NStagePopup : NPopupBase
        { }

        [System.Serializable]
        public class NLevelPopup : NPopupBase
        {
            /// <summary>
            /// Filled at runtime by initLevelUIs, not in the Inspector.
            /// </summary>
            [HideInInspector] public GameObject[] Stars;
            [HideInInspector] public Text[] Titles;
        }

        [System.Serializable]
        public class NInfoPopup : NPopupBase
        {
            public string School;
            public string Grade;
            public string Name;
            public string Number;
            public string Teacher;
            public string HighScore;
            public string HighestDifficulty;
        }

        [System.Serializable]
        public class NRankPopup : NPopupBase
        {
            public Transform ListViewRoot;
            public GameObject ListViewPrefab;
        }

        [System.Serializable]
        public class NTryTutorial : NPopupBase
        { }

        protected NPopupBase[] _popups;

		// level data
		protected int _selectedStage;
		protected int _levelCount;


        public override void Awake ()
		{
			base.Awake ();
            
            Instance = this;

            // Set popups
            _popups = new NPopupBase[(int)ePopupType.Max];
            _popups[(int)ePopupType.Lobby] = LobbyPopup;
            _popups[(int)ePopupType.Login] = LoginPopup;
            _popups[(int)ePopupType.SignUp] = SignUpPopup;
            _popups[(int)ePopupType.Stage] = StagePopup;
            _popups[(int)ePopupType.Level] = LevelPopup;
            _popups[(int)ePopupType.Rank] = RankPopup;
            _popups[(int)ePopupType.MyInfo] = MyInfoPopup;
            _popups[(int)ePopupType.TryTutorial] = TryTutorialPopup;
            _popups[(int)ePopupType.Grade] = GradePopup;

            // Requires LevelPopup.Root to be assigned, with its child items named as initLevelUIs
            // expects.
            initLevelUIs();
        }


        public override void OnEnable()
        {
            CloseAllPopup();
        }
        
        //=============================================================================
        // UI 함수
        //=============================================================================


        //-----------------------------------------------------------------------------
        // Popup
        //-----------------------------------------------------------------------------

        public void OpenPopup (ePopupType popupType)
        {
            // For Level (value 5), only index 5 is set active and every other root is hidden.
            for (int i = 0; i < _popups.Length; i++)
            {
                _popups[i].Root.SetActive(i == (int)popupType);
            }
        }

        public void CloseAllPopup()
        {
            foreach (var popup in _popups)
            {
                popup.Root.SetActive(false);
            }
        }

        public void OnClick_OpenLobbyPopup ()
		{
			OpenPopup (ePopupType.Lobby);
		}

		public void OnClick_ClosePopup ()
		{
			CloseAllPopup ();
		}

		public void OnClickLevel_Close()
		{
            OpenPopup (ePopupType.Stage);
		}
        
		/// <summary>
		/// Closing the stage list returns to the login popup.
		/// </summary>
		public void OnClickStage_Close()
		{
            OnClickLogin_Open();
        }

		/// <summary>
		/// Closing the ranking returns to the login popup.
		/// </summary>
		public void OnClickRank_Close()
		{
            OnClickLogin_Open();
        }

		private void initLevelUIs()
		{
			// Five items named DaListItem_Level1 to 5, each with Star1 to Star3, stored flat: star
			// j of level i sits at i * 3 + j, so level 2, star 3 is index 5.
			int levelCount = 5;
			int starCount = 3;

			LevelPopup.Titles = new Text[levelCount];
			LevelPopup.Stars = new GameObject[levelCount * starCount];

			for (int i = 0; i < levelCount; i++)
			{
				Transform trLevel = LevelPopup.Root.FindTransform($"DaListItem_Level{i + 1}");
				LevelPopup.Titles[i] = trLevel.FindTransformComponent<Text>("TextLevel");

				for (int j = 0; j < starCount; j++)
				{
					LevelPopup.Stars[i * starCount + j] = trLevel.FindTransform($"Star{j + 1}").gameObject;
				}
			}
        }

        //=============================================================================
        // 로그인, 사인업
        //=============================================================================
        public void OnClickLogin_Open()
        {
            CloseAllPopup();
            OpenPopup (ePopupType.Login);
        }
        
        public void OnClick_EnterTutorial()
        {
            // Enters level 1 directly, with whatever stage is currently stored.
            OnClickLevel_Select(1);
        }
        
        public void OnClick_RejectTutorial()
        {
            RejectTutorial();
        }

		public void OnClickLogin_OpenStage()
		{
            // Logs in only when not already logged in; the grade popup opens either way.
            if(!NetworkManager.isLogin)
            {
                NetworkManager.Login();
            }

            SkipStageSelect();
        }
        
        public void OnClickGrade_GradeSelect()
        {
            SkipStageSelect();
        }

        public void OnClickLogin_Close()
		{
            LoginPopup.Root.SetActive(false);
		}

		public void OnClickStage_Select(int stage)
		{
            DaNetDataCenter.Stage = stage;

            // Stars shown per level, the same for every stage. For level 3 (j = 2), starCounts[2]
            // is 2, so Star1 and Star2 show and Star3 is hidden.
            int[] starCounts = new int[]
			{
				1, 1, 2, 2, 3, 3,
			};

			for (int j = 0; j < LevelPopup.Titles.Length; j++)
			{
				LevelPopup.Titles[j].text = $"{j + 1}";

				for (int i = 0; i < 3; i++)
				{
					LevelPopup.Stars[j * 3 + i].SetActive(i + 1 <= starCounts[j]);
				}
			}

			OpenPopup (ePopupType.Level);
		}

		public void OnClickLevel_Select(int level)
		{
			DaNetDataCenter.GameLevel = level;

            // The scene change and lobby close run in the fade callback, after the 1-second
            // fade-out.
            JWindowManager.Instance.FadeOutIn(1f, () => {
                JSceneManager.Instance.ChangeScene("DaScene_MainGame").WrapErrors();
                Close();
            });
        }
        
        public void SkipStageSelect()
        {
            OpenPopup (ePopupType.Grade);
        }
        
        public void OpenGradeSelect()
        {
            OpenPopup (ePopupType.Grade);
        }
        
        public void GradeSelect(int grade)
        {
            DaNetDataCenter.Grade = grade;
            // A valid stage in the URL skips the stage list, goes straight to the level list and
            // turns tutorial mode off; otherwise the stage list opens.
            if (InitStageUrl())
            {
                DaWindow_MainGame.Instance.TutorialWindow.IsTutorial = false;
                OpenPopup (ePopupType.Level);
            }
            else
            {
                OpenPopup (ePopupType.Stage);
            }
        }

        public void OnClickInfo_Open()
		{
            OpenPopup (ePopupType.MyInfo);
        }

        public void OnClickRank_Open()
		{
            OpenPopup (ePopupType.Rank);
        }

		public void OnClick_Exit()
		{
            NetworkManager.QuitGame(true);
            Application.Quit();
        }
        
        public void OnClick_Open_PopupTryTutorial()
        {
            // Opens only while the main window is in tutorial mode.
            if(!DaWindow_MainGame.Instance.TutorialWindow.IsTutorial) return;

            OpenPopup (ePopupType.TryTutorial);
        }
        
        public void RejectTutorial()
        {
            DaWindow_MainGame.Instance.TutorialWindow.IsTutorial = false;
            CloseAllPopup();
        }
        
        public bool InitStageUrl ()
        {
            int stage = JUtil.GetStageInUrl();
            // Accepts stages 1 to 6 inclusive; 0 or 7 returns false and leaves the stored stage
            // unchanged.
            if ((0 < stage) && (6 >= stage))
            {
                DaNetDataCenter.Stage = stage;
                return true;
            }
            return false;
        }
    }
}
