/*
 * Drives the main game HUD and its popups. Every frame it copies stage, level, timer, score and
 * health from the shared data center into text fields. It shows each quiz with a
 * fill-and-typewriter animation and forwards pass, arrest and next-quiz clicks to the stage level.
 * Quiz text goes through EmphasizeKeyword, which adds color tags, and then SeparateQuiz, which
 * splits it at '#' into a header line and a body. At the end of a level it opens either the retry
 * popup, which grades the result with stars and sets the game state to Result, or the result
 * popup; the pause, help and prepare-service popups pause the level while open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using Object = UnityEngine.Object;
using DG.Tweening;
using JsonNet = Newtonsoft.Json.JsonConvert;
using System.Linq;

namespace Zensator.DreamMonsterArrest
{
    /// <summary>
    /// The static Instance is set in Awake and is used by the tutorial window and by StartTutorial.
    /// </summary>
    public class DaWindow_MainGame : JWindow_base
    {
        //Static Member Variables
        public static DaWindow_MainGame Instance;

        [Serializable]
        public class NTutorialWindow
        {
            public GameObject WindowRoot;
            public Text TutorialText;
            /// <summary>
            /// Cleared by StartTutorial and at the end of the tutorial window, so the how-to-play
            /// help opens automatically only while this is still true.
            /// </summary>
            public bool IsTutorial = true;
        }

        [Serializable]
        public class NInformation
        {
            public Text Level;
            public Text Timer;
            public Text Score;
            public Text Health;
        }

        [Serializable]
        public class NQuiz
        {
            public GameObject QuizRoot;
            public GameObject AnswerRoot;

            public Image PictureIcon;
            public Text Question;
            public Text Question2;
            public Text Answer;

            public Image Image_QuestionUpperFrame;
            public Image Image_Correct;
            public Image Image_Incorrect;

            public GameObject NextQuizButton;
        }

        [Serializable]
        public class NItemWindow
        {
            public Text[] ItemCounts = new Text[3];
        }
        #region Popup_Struct
        [Serializable]
        public class NPopup_Pause
        {
            public GameObject Root;
        }
        [Serializable]
        public class NPopup_Help
        {
            public GameObject Root;
            public GameObject ImageAreaRoot;
            public GameObject TextAreaRoot;

            public Image[] Img_Help; //Description의 길이를 이용하기 때문에 Text_Help와 같이 움직여야함.
            public Text[] Text_Help;

            
            public GameObject HelpPageRoot;
            public GameObject ButtonExplainRoot;

            public GameObject HowtoGameRoot;

            /// <summary>
            /// Current help page; it is unsigned, so PreviousPage checks for zero before
            /// decrementing.
            /// </summary>
            public uint index = 0;
        }
        [Serializable]
        public class NPopup_Retry
        {
            public GameObject Root;
            public GameObject Icon_Success;
            public GameObject Icon_Fail;
            public GameObject Fail_Flare;
            public Text TotalScore;
            public Text Judgement_Success;
            public Text Judgemnet_Fail;

            /// <summary>
            /// RetryPopupSetting indexes up to Stars[2], so at least three entries are expected.
            /// </summary>
            public Image[] Stars;
        }
        [Serializable]
        public class NPopup_Result
        {
            public GameObject Root;
            public Text Score;
        }
        [Serializable]
        public class NPopup_PrepareService
        {
            public GameObject Root;
        }
        [Serializable]
        public class NBackGround
        {
            public Canvas BackGroundCanvas;
            public Image[] BackGrounds;
        }
        #endregion
        [Serializable]
        public class NBlockImage
        {
            public GameObject BlockImage;
        }

        //Member Variables
        public NTutorialWindow TutorialWindow = new NTutorialWindow();
        public NInformation Information = new NInformation();
        public NQuiz Quiz = new NQuiz();
        public NItemWindow ItemWindow = new NItemWindow();
        public NPopup_Pause Popup_Pause = new NPopup_Pause();
        public NPopup_Help Popup_Help = new NPopup_Help();
        public NPopup_Retry Popup_Retry = new NPopup_Retry();
        public NPopup_Result Popup_Result = new NPopup_Result();
        public NPopup_PrepareService Popup_PrepareService = new NPopup_PrepareService();
        public NBackGround BackGrounds = new NBackGround();
        public NBlockImage BlockImage = new NBlockImage();

        public DaRoot Root => DaRoot.Instance;
        public DaStageGameLevel StageGameLevel => DaStageGameLevel.Instance;

        /// <summary>
        /// Quiz from the most recent ShowQuiz call; only its question text is read afterwards.
        /// </summary>
        private DaNetData_Quiz _netQuiz;

        public override void Awake()
        {
            base.Awake();
            Instance = this;
        }

        /// <summary>
        /// Hides the quiz panels and empties the upper frame, so the next ShowQuiz fill animation
        /// starts from zero.
        /// </summary>
        public override void OnEnable()
        {
            base.OnEnable();
            RefreshWindow();
            Quiz.QuizRoot.SetActive(false);
            Quiz.AnswerRoot.SetActive(false);
            Quiz.Image_QuestionUpperFrame.fillAmount = 0f;
        }

        public void RefreshWindow()
        {
        }

        /// <summary>
        /// Only the retry and result popups are closed here; the pause, help and prepare-service
        /// roots keep their state.
        /// </summary>
        public override void OnDisable()
        {
            CloseAllPopups();
        }

        public void Update()
        {
            // Runs every frame, so the labels follow the data center without explicit refresh
            // calls.
            UpdateInformation();
        }

        public void UpdateInformation()
        {
            // Stage and level are joined by a dash, e.g. stage 2 level 3 shows as 2-3.
            Information.Level.text = string.Format("{0}-{1}", DaNetDataCenter.Stage, DaNetDataCenter.GameLevel);
            // {0:0} rounds the timer to a whole number with no decimals, e.g. 12.6 shows as 13.
            Information.Timer.text = string.Format("{0:0}", DaNetDataCenter.GameTimer);
            Information.Score.text = string.Format("{0}", DaNetDataCenter.Score);
            Information.Health.text = string.Format("{0}", DaStageGameLevel.Instance.LevelSetting.Health);
        }

        #region 버튼관련
        public void OnClick_ToLobby()
        {
            Root.ChangeToLobby();
        }

        public void OnClick_Retry()
        {
            OnClickRetry_Retry();
        }
        #endregion

        #region 퀴즈관련
        /// <summary>
        /// Shows a quiz in timed steps: the upper frame fills over one second and then receives the
        /// header text, while the body types itself out over two seconds. When typing finishes, the
        /// answer panel and its mark appear and the input blocker is removed. The blocker stays
        /// active for the whole animation, so buttons behind it cannot be pressed while the text is
        /// typing.
        /// </summary>
        public void ShowQuiz(DaNetData_Quiz netQuiz, bool isMonster)
        {
            _netQuiz = netQuiz;
            Quiz.QuizRoot.SetActive(true);

            Quiz.AnswerRoot.SetActive(false);

            //틀리거나 맞음
            Quiz.Image_Correct.gameObject?.SetActive(false);
            Quiz.Image_Incorrect.gameObject?.SetActive(false);

            BlockImage.BlockImage.SetActive(true);

            // A monster presents the wrong answer and a person the correct one, so the player
            // judges from the answer shown.
            Quiz.Answer.text = isMonster ? netQuiz.WrongAnswer : netQuiz.Answer;
            Quiz.Question.text = "";
            Quiz.Question2.text = "";

            string temp_quiz = _netQuiz.Question;
            // Keywords are colored before splitting, so both halves carry their tags; the tags
            // contain no '#', so the split points stay the same.
            EmphasizeKeyword(ref temp_quiz);
            SeparateQuiz(temp_quiz, out string q1, out string q2);

            Quiz.Image_QuestionUpperFrame.DOFillAmount(1f, 1f).onComplete = delegate ()
            {
                Quiz.Question.text = q1;
            };

            // The third argument enables rich text, so the color tags from EmphasizeKeyword are
            // applied instead of being typed out as characters.
            Quiz.Question2.DOText(q2, 2f, true).onComplete = delegate ()
            {
                Quiz.AnswerRoot.SetActive(true);
                // The mark depends on the displayed answer text: exactly "0" shows the correct
                // image, anything else the incorrect one.
                if ("0" == Quiz.Answer.text)
                {
                    Quiz.Image_Correct.gameObject.SetActive(true);
                }
                else
                {
                    Quiz.Image_Incorrect.gameObject.SetActive(true);
                }

                BlockImage.BlockImage.SetActive(false);
            };
        }

        //상단바에는 이렇게
        //가운데 창에는 - 이렇게
        public void SeparateQuiz(string quiz, out string q1, out string q2)
        {
            // Text before the first '#' becomes q1 and everything after it becomes q2, with any
            // later '#' turned into a line break; e.g. "A#B#C" gives q1 "A" and q2 "B\nC". With no
            // '#', q1 is a fixed prompt and q2 is the whole text.
            q1 = string.Empty;
            q2 = string.Empty;
            int count = 0;

            if (quiz.Contains('#'))
            {
                while (quiz[count] != '#')
                {
                    q1 += quiz[count].ToString();
                    count++;
                }
                // Steps past the '#' itself so it does not reach q2.
                count++;
            }
            else
            {
                q1 = "정답을 고르시오.";
            }

            for (; count < quiz.Length; count++)
            {
                var chr = quiz[count];
                if (chr == '#')
                {
                    chr = '\n';
                }
                q2 += chr.ToString();
            }
        }

        //키워드를 이용해서 단어 특수효과를 적용시키면 될듯
        public void EmphasizeKeyword(ref string quiz)
        {
            // Every keyword found in the text is replaced everywhere by a colored copy: "O" in
            // green, every other keyword in red. Keywords are checked in array order against the
            // already modified string.
            string[] keywords = new string[] { "높임표현", "올바른지", "옳고 그름", "먼저", "기본형", "띄어쓰기", "올바른", "대화예절", "대화 예절", "바른지", "호응 관계", "O", "X", "바르게", "우리 말 표현", "줄임 말 표현", "속담의 뜻", "속담", "추론" , "관용표현", "낱말의 뜻"};

            int len = keywords.Length;
            bool needConvert = false;
            for (int i = 0; i < len; i++)
            {
                if (quiz.Contains(keywords[i]))
                {
                    string target;
                    if (keywords[i] == "O")
                    {
                        target = string.Format("<color=green>{0}</color>", keywords[i]);
                    }
                    else
                    {
                        target = string.Format("<color=red>{0}</color>", keywords[i]);
                    }
                    quiz = quiz.Replace(keywords[i], target);

                    // A match on 띄어쓰기 marks the text for the space-highlighting pass below.
                    if ("띄어쓰기" == keywords[i])
                    {
                        needConvert = true;
                    }
                }
            }

            // Every space after the first '#' becomes a blue '^', which makes the gaps in the body
            // visible; e.g. body "a b" becomes "a<color=blue>^</color>b". With no '#', IndexOf
            // returns -1, so the pass starts at index 0 and covers the whole string.
            if (needConvert)
            {
                char[] chr_list = quiz.ToArray();
                int i = quiz.IndexOf("#") + 1;
                for (; i < chr_list.Length; i++)
                {
                    if (chr_list[i] == ' ')
                    {
                        // A char array can only swap single characters, so the color tag is added
                        // by the Replace after the loop.
                        chr_list[i] = '^';
                    }
                }
                quiz = new string(chr_list);
                quiz = quiz.Replace("^", "<color=blue>^</color>");
            }
        }

        /// <summary>
        /// Empties both texts and hides the answers at once, while the upper frame drains over one
        /// second.
        /// </summary>
        public void ClearQuiz()
        {
            Quiz.Question.text = string.Empty;
            Quiz.Question2.text = string.Empty;
            Quiz.AnswerRoot.SetActive(false);
            Quiz.Image_QuestionUpperFrame.DOFillAmount(0, 1f);
        }

        /// <summary>
        /// Shows the next-quiz button only when another quiz follows for the current actor: with 3
        /// quizzes, indexes 0 and 1 show it and index 2 hides it; a single quiz always hides it.
        /// </summary>
        public void InactiveNextQuiz(int currentIndex)
        {
            int count = DaStageGameLevel.Instance.CurrentActorQuizCount;
            var nextButton = Quiz.NextQuizButton;

            if (1 == count)
            {
                nextButton.SetActive(false);
                return;
            }

            if (currentIndex + 1 < count)
            {
                nextButton.SetActive(true);
            }
            else
            {
                nextButton.SetActive(false);
            }
        }
        #endregion

        #region 체포/통과
        /// <summary>
        /// The pass and arrest buttons only hand the judgement to DaStageGameLevel.
        /// </summary>
        public void OnClick_EntranceApproved()
        {
            DaStageGameLevel.Instance.EntranceJudgment(eEntranceJudgment.Approved);
        }

        public void OnClick_EntranceRejected()
        {
            DaStageGameLevel.Instance.EntranceJudgment(eEntranceJudgment.Rejected);
        }

        public void OnClick_NextQuiz()
        {
            DaStageGameLevel.Instance.NextQuiz();
        }
        #endregion

        #region AddItemFunctions

        public void RefreshItemWindow()
        {
        }

        /// <summary>
        /// Overload for UI bindings that pass an int; it casts the value to eItemType and forwards
        /// it.
        /// </summary>
        public void OnClick_UseItem(int itemType)
        {
            OnClick_UseItem((eItemType)itemType);
        }

        public void OnClick_UseItem(eItemType itemType)
        {
            Debug.Log("OnClick_UseItem:" + itemType.ToString());
        }
        #endregion
        #region Windows
        private void CloseAllPopups()
        {
            Popup_Retry.Root.SetActive(false);
            Popup_Result.Root.SetActive(false);
        }

        /// <summary>
        /// Grades the level by the share of actors judged correctly: below 10% shows the fail icon
        /// and flare with no stars, 10% to under 30% one star, 30% to under 70% two, and 70% or
        /// more three. E.g. 4 successes among 10 actors gives 40% and two stars. All icons and
        /// stars are hidden first, so a previous grade never shows through.
        /// </summary>
        public void RetryPopupSetting()
        {
            Popup_Retry.Icon_Success.SetActive(false);
                Popup_Retry.Icon_Fail.SetActive(false);
                Popup_Retry.Fail_Flare.SetActive(false);
            foreach (Image image in Popup_Retry.Stars)
            {
                image.gameObject.SetActive(false);
            }

            int actorCount = DaStageGameLevel.Instance.SettingActors.Length;
            // The cast to float comes before the division, so the ratio is not truncated by
            // integer division.
            float successPercent = DaStageGameLevel.Instance.Total_JudgementSuccess / (float)actorCount * 100f;
            if (10f > successPercent)
            {
                Popup_Retry.Icon_Fail.SetActive(true);
                Popup_Retry.Fail_Flare.SetActive(true);
            }
            else
            {
                Popup_Retry.Icon_Success.SetActive(true);
                if (30f > successPercent)
                {
                    Popup_Retry.Stars[0].gameObject.SetActive(true);
                }
                else if (30f <= successPercent && 70f > successPercent)
                {
                    Popup_Retry.Stars[0].gameObject.SetActive(true);
                    Popup_Retry.Stars[1].gameObject.SetActive(true);
                }
                else
                {
                    Popup_Retry.Stars[0].gameObject.SetActive(true);
                    Popup_Retry.Stars[1].gameObject.SetActive(true);
                    Popup_Retry.Stars[2].gameObject.SetActive(true);
                }

            }
        }

        /// <summary>
        /// Sets the game state to Result first; OpenResultPopup checks this state, so later calls
        /// to it return without scheduling the result popup.
        /// </summary>
        public void OpenRetryPopup()
        {
            DaNetDataCenter.GameState = eGameState.Result;
            Popup_Retry.TotalScore.text = DaNetDataCenter.Score.ToString();
            Popup_Retry.Judgement_Success.text = DaStageGameLevel.Instance.Total_JudgementSuccess.ToString();
            Popup_Retry.Judgemnet_Fail.text = DaStageGameLevel.Instance.Total_JudgementFail.ToString();

            // Stage clear is reported to the network only for non-guest logins, using grade, stage
            // and level from the data center.
            if (!NetworkManager.isGuestLogin)
            {
                NetworkManager.StageClear(DaNetDataCenter.Grade, DaNetDataCenter.Stage, DaNetDataCenter.GameLevel);
            }
            // Hides the other popups and the quiz panels so the retry popup appears on its own.
            CloseAllPopups();
            Quiz.QuizRoot.SetActive(false);
            Quiz.AnswerRoot.SetActive(false);
            RetryPopupSetting();
            Popup_Retry.Root.SetActive(true);
        }
        /// <summary>
        /// ChangeToLobby starts a fade; Close runs immediately, before the fade's scene change.
        /// </summary>
        public void OnClickRetry_Close()
        {
            Root.ChangeToLobby();
            Close();
        }
        /// <summary>
        /// Both the restart and the hiding of the popup happen inside the fade callback, not at
        /// click time.
        /// </summary>
        public void OnClickRetry_Retry()
        {
            JSingleton<JWindowManager>.Instance.FadeOutIn(1f, () =>
            {
                DaScene_MainGame.Instance.RestartLevel();
                Popup_Retry.Root.SetActive(false);
            });
        }

        #region 결과
        /// <summary>
        /// Inside the fade, requests the lobby scene and selects the current stage on the lobby
        /// window through its static Instance.
        /// </summary>
        public void OnClickRetry_Return()
        {
            JSingleton<JWindowManager>.Instance.FadeOutIn(1f, () =>
            {
                OnClick_ToLobby();
                DaWindow_Lobby.Instance.OnClickStage_Select(DaNetDataCenter.Stage);
            });
        }

        /// <summary>
        /// Does nothing once the state is Result; otherwise, after a two-second delay from the
        /// scheduler, closes the retry and result popups and shows the result popup.
        /// </summary>
        public void OpenResultPopup()
        {
            if (DaNetDataCenter.GameState == eGameState.Result)
            {
                return;
            }
            JScheduler.Instance.Schedule(2f, () =>
            {
                CloseAllPopups();
                Popup_Result.Root.SetActive(true);
            });
        }

        public void OnClickResult_Close()
        {
            Root.ChangeToLobby();
            Close();
        }

        /// <summary>
        /// Hides the result popup at click time, then tries the next level inside the fade; if
        /// OpenNextLevel returns false, it goes to the lobby and opens the stage popup there.
        /// </summary>
        public void OnClickResult_NextLevel()
        {
            JSingleton<JWindowManager>.Instance.FadeOutIn(1f, () =>
            {
                if (!DaScene_MainGame.Instance.OpenNextLevel())
                {
                    OnClick_ToLobby();
                    DaWindow_Lobby.Instance.OpenPopup(DaWindow_Lobby.ePopupType.Stage);
                }
            });
            Popup_Result.Root.SetActive(false);
        }

        public void OnClickResult_Return()
        {
            JSingleton<JWindowManager>.Instance.FadeOutIn(1f, () =>
            {
                OnClick_ToLobby();
                DaWindow_Lobby.Instance.OnClickStage_Select(DaNetDataCenter.Stage);
            });
        }
        #endregion

        #region 일시정지
        /// <summary>
        /// Pausing the level and showing the popup go together; OnClickPause_Close undoes both.
        /// </summary>
        public void OnClickPause_Open()
        {
            DaScene_MainGame.Instance.PauseLevel();
            Popup_Pause.Root.SetActive(true);
        }

        public void OnClickPause_Close()
        {
            DaScene_MainGame.Instance.PlayLevel();
            Popup_Pause.Root.SetActive(false);
        }

        /// <summary>
        /// The popup is hidden right away, while the restart waits for the fade callback.
        /// </summary>
        public void OnClickPause_Retry()
        {
            JSingleton<JWindowManager>.Instance.FadeOutIn(1f, () =>
            {
                DaScene_MainGame.Instance.RestartLevel();
            });

            Popup_Pause.Root.SetActive(false);
        }


        public void OnClickPause_SelectStage()
        {
            Popup_Pause.Root.SetActive(false);
            Root.ChangeToLobby();
        }
        #endregion

        #region 도움말
        /// <summary>
        /// Opens the help popup with every page hidden and the page index at zero; a page appears
        /// only when OpenHowtoGame or the page buttons call ActivePage.
        /// </summary>
        public void OpenHelpPopup()
        {
            DaScene_MainGame.Instance.PauseLevel();
            //X버튼 혹은 다른곳은 뺄수도 있으니 일단 배경어둡게 하지는 말자.
            Popup_Help.Root.SetActive(true);

            Popup_Help.index = 0;
            InactiveAll();
        }

        public void OnClickHelp_PopupOpen()
        {
            OpenHelpPopup();
        }

        /// <summary>
        /// Hides the help page and shows the button explanation until the next left mouse press
        /// anywhere. It then closes the whole help popup through CloseButtonExplain, which also
        /// resumes the level.
        /// </summary>
        public IEnumerator OpenButtonExplain()
        {
            Popup_Help.HelpPageRoot.SetActive(false);
            Popup_Help.ButtonExplainRoot.SetActive(true);
            yield return new WaitUntil(() => (Input.GetMouseButtonDown(0)));

            CloseButtonExplain();
        }

        /// <summary>
        /// Runs as a coroutine on this window, so deactivating the window's GameObject stops the
        /// wait.
        /// </summary>
        public void OnClick_OpenButtonExplain()
        {
            StartCoroutine(OpenButtonExplain());
        }

        public void CloseButtonExplain()
        {
            Popup_Help.ButtonExplainRoot.SetActive(false);
            Popup_Help.HelpPageRoot.SetActive(true);
            CloseHelpPopup();
        }

        /// <summary>
        /// Shows the page at the current index, which is page 0 after OpenHelpPopup, then the
        /// how-to-play root.
        /// </summary>
        public void OpenHowtoGame()
        {
            InactiveAll();
            ActivePage();
            Popup_Help.HowtoGameRoot.SetActive(true);
        }

        public void OnClick_OpenHowtoGame()
        {
            OpenHowtoGame();
        }

        /// <summary>
        /// Closing also closes the help popup, which resumes the level.
        /// </summary>
        public void CloseHowtoGame()
        {
            InactiveAll();
            Popup_Help.index = 0;
            Popup_Help.HowtoGameRoot.SetActive(false);
            CloseHelpPopup();
        }

        public void OnClick_CloseHowtoGame()
        {
            CloseHowtoGame();
        }

        public void CloseHelpPopup()
        {
            DaScene_MainGame.Instance.PlayLevel();
            Popup_Help.Root.SetActive(false);
            Popup_Help.index = 0;
            InactiveAll();
        }
        public void OnClickHelp_PopupClose()
        {
            CloseHelpPopup();
        }

        /// <summary>
        /// The index is unsigned, so at zero it stays at zero instead of wrapping to 4294967295 on
        /// decrement.
        /// </summary>
        public void PreviousPage()
        {
            if (0 >= Popup_Help.index)
            {
                Popup_Help.index = 0;
                return;
            }
            Popup_Help.index--;

            InactiveAll();
            ActivePage();
        }

        public void OnClickHelp_PreviousPage()
        {
            PreviousPage();
        }


        /// <summary>
        /// Stops at the last image page; e.g. with 4 pages the index never goes past 3.
        /// </summary>
        public void NextPage()
        {
            if (Popup_Help.Img_Help.Length - 1 <= Popup_Help.index)
            {
                Popup_Help.index = (uint)(Popup_Help.Img_Help.Length - 1);
                return;
            }
            Popup_Help.index++;
            InactiveAll();
            ActivePage();
        }

        public void OnClickHelp_NextPage()
        {
            NextPage();
        }

        public void InactiveAll()
        {
            foreach (var obj in Popup_Help.Img_Help)
            {
                obj.gameObject.SetActive(false);
            }
            foreach (var obj in Popup_Help.Text_Help)
            {
                obj.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the image and text at the current index; an index beyond either array throws.
        /// </summary>
        public void ActivePage()
        {
            Popup_Help.Img_Help[Popup_Help.index].gameObject.SetActive(true);
            Popup_Help.Text_Help[Popup_Help.index].gameObject.SetActive(true);
        }
        #endregion

        #region 출동대기
        /// <summary>
        /// Pauses the level while the prepare-service popup is open; closing it resumes the level.
        /// </summary>
        public void OnClickPrepareService_Open()
        {
            DaScene_MainGame.Instance.PauseLevel();
            Popup_PrepareService.Root.SetActive(true);
        }
        public void OnClickPrepareService_Close()
        {
            DaScene_MainGame.Instance.PlayLevel();
            Popup_PrepareService.Root.SetActive(false);
        }
        #endregion
        /// <summary>
        /// Runs once: when IsTutorial is set, it opens the help popup and how-to-play page 0, then
        /// clears the flag so later calls do nothing.
        /// </summary>
        public void StartTutorial()
        {
            if (Instance.TutorialWindow.IsTutorial)
            {
                OnClickHelp_PopupOpen();
                OnClick_OpenHowtoGame();
                TutorialWindow.IsTutorial = false;
            }
        }
        #endregion
    }
}
