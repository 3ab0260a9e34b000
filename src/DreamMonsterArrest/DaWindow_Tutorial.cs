/*
 * Runs a scripted tutorial over the main game window. Enabling it starts a coroutine chain that
 * shows timed dialog lines behind a darkening background and an input blocker. It then unlocks
 * only the pass button and waits until the stage's current judgement is Approved, and repeats this
 * with the arrest button and Rejected. Closing lines follow; then every button is restored, the
 * main window's tutorial flag is cleared and the tutorial root is destroyed. Disabling the window
 * at any point stops the sequence and puts the buttons and overlay back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Zensator.DreamMonsterArrest
{
    public class DaWindow_Tutorial : JWindow_base
    {
        [System.Serializable]
        public class NSetting
        {
            public GameObject MainGameWindowRoot;
            public GameObject TutorialWindowRoot;

            public Image Background;
            public Image BlockImage;
            public Text DialogText;
            public GameObject Arrow;
        }

        [System.Serializable]
        public class NButtonRoots
        {
            public GameObject PassButtonRoot;
            public GameObject ArrestButtonRoot;
            public GameObject ReturnButtonRoot;
            public GameObject PauseButtonRoot;
            public GameObject HelpButtonRoot;
            public GameObject NextQuizButtonRoot;
        }

        public static DaWindow_Tutorial Instance;

        public NSetting Setting = new NSetting();
        public NButtonRoots Buttons = new NButtonRoots();
        /// <summary>
        /// Serves both as the background fill tween duration and as the wait after it, so each wait
        /// ends when the fill finishes.
        /// </summary>
        private float _doFillAmountTime = 0.5f;
        /// <summary>
        /// How long each dialog line stays before the next one replaces it.
        /// </summary>
        private float _doTextTime = 3f;

        public void StopAllCoroutines_Tutorial()
        {
            StopAllCoroutines();
        }

        public override void Awake()
        {
            base.Awake();
            Instance = this;
            // Starts with the overlay hidden and the background fill tweening to empty.
            releaseAll();
        }

        public void Update()
        {

        }

        public override void OnEnable()
        {
            base.OnEnable();
            // A new coroutine starts on every enable, so the sequence begins again from the first
            // step.
            StartCoroutine(TutorialLoop());
        }

        /// <summary>
        /// Leaving the tutorial restores every button and stops its coroutines and this window's
        /// tweens; the main game's tweens go on.
        /// </summary>
        public override void OnDisable()
        {
            base.OnDisable();
            releaseAll();
            activateAllButtons(true);
            StopAllCoroutines();
            DOTween.Kill(Setting.Background);
        }

        #region 튜토리얼 코루틴 루프
        /// <summary>
        /// Each step is awaited in turn, so the arrest lesson starts only after the approve step
        /// completes.
        /// </summary>
        public IEnumerator TutorialLoop()
        {
            yield return StartCoroutine(howtoApprove());
            yield return StartCoroutine(howtoArrest());
            yield return StartCoroutine(endTutorial());
        }

        /// <summary>
        /// Locks every button, shows five dialog lines three seconds apart, then hides the overlay:
        /// 0.5 s + 5 × 3 s + 0.5 s = 16 s before the pass button is unlocked.
        /// </summary>
        IEnumerator introduceGame()
        {
            //대화창 온
            activeAll();
            activateAllButtons(false);
            //버튼 잠금
            //animation
            yield return new WaitForSeconds(_doFillAmountTime);


            //3초간 보여줄 대화
            string dialog = "마을의 통행관리를 하는 댕구는 사람과 몬스터를 구분하기 위해 퀴즈를 냅니다.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);

            dialog = "진짜 사람이면 정답을 대답하고 몬스터들은 오답을 대답합니다.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);

            dialog = "지금 바로 한 번 해볼까요?";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);

            dialog = "마침 한사람이 들어왔네요.\n저 사람은 정답을 말하고 있는 걸 보니 사람이에요. ";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);


            //처음엔 통과버튼만 체포버튼은 안돼.
            dialog = "통과버튼을 눌러서 통과시켜주도록 해요.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);
            activateClickBlock(false);

            //대화창 오프 버튼잠금해제
            releaseAll();


            yield return new WaitForSeconds(_doFillAmountTime);
            Debug.Log("introduceGame End");
        }
        IEnumerator introduceArrest()
        {
            activeAll();
            // Locking all buttons again turns off the pass button unlocked in the previous step,
            // so only the arrest button becomes usable.
            activateAllButtons(false);

            yield return new WaitForSeconds(_doFillAmountTime);

            string dialog = "잘하셨어요!\n다음 사람도 한번 해보도록 해요.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);

            dialog = "음.. 이번엔 오답을 말하고 있어요!\n사람으로 위장한 몬스터에요.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);

            dialog = "이번엔 체포버튼을 눌러 체포해보도록 해요.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);
            activateClickBlock(false);

            releaseAll();
            yield return new WaitForSeconds(_doFillAmountTime);
            Debug.Log("introduceArrest End");
        }

        IEnumerator howtoApprove()
        {
            yield return StartCoroutine(introduceGame());

            //버튼을 누르기 전까지는 넘어갈수 없게 해준다.
            Debug.Log("Start howtoApprove");

            // Only this button is turned back on; all others stay locked from introduceGame, so
            // the only possible action is to pass.
            Buttons.PassButtonRoot.GetComponent<Button>().interactable = true;
            // Continues only when the current judgement equals Approved.
            yield return new WaitUntil(()=> (IsCurrentJudgement(eEntranceJudgment.Approved)));

            Debug.Log("Success howtoApprove");

            yield return new WaitForSeconds(_doFillAmountTime);
        }
        IEnumerator howtoArrest()
        {
            yield return StartCoroutine(introduceArrest());

            //버튼을 누르기 전까지는 넘어갈수 없게 해준다.
            Debug.Log("Start howtoArrest");

            Buttons.ArrestButtonRoot.GetComponent<Button>().interactable = true;
            // Polls every frame until the stage's current judgement becomes Rejected.
            yield return new WaitUntil(()=> (IsCurrentJudgement(eEntranceJudgment.Rejected)));
            
            Debug.Log("Success howtoArrest");

            yield return new WaitForSeconds(_doFillAmountTime);
        }
        IEnumerator endTutorial()
        {
            activeAll();
            activateAllButtons(false);
            yield return new WaitForSeconds(_doFillAmountTime);

            string dialog = "잘하셨어요!\n 이제 게임 방식에 대해 이해가 되었나요?";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);

            dialog = "이제 남은 사람들도 확인해 주세요.\n사람을 체포하거나 몬스터를 통과시키면 시간과 점수가 깎이게 되니까 신중하게 버튼을 눌러주세요.";
            printDialog(dialog);
            yield return new WaitForSeconds(_doTextTime);
            activateClickBlock(false);

            releaseAll();
            yield return new WaitForSeconds(_doFillAmountTime);

            // Restores every button and clears the flag that StartTutorial checks, so the help
            // popup does not open automatically after this tutorial.
            activateAllButtons(true);
            DaWindow_MainGame.Instance.TutorialWindow.IsTutorial = false;
            // Removes the tutorial UI object for good rather than just hiding it.
            Destroy(Setting.TutorialWindowRoot);
            Debug.Log("Tutorial End");
            yield return null ;
        }
        #endregion
        private void printDialog(string print)
        {
            Setting.DialogText.text = "";
            Setting.DialogText.text = print;
        }

        private void activateClickBlock(bool active)
        {
            Setting.BlockImage.gameObject.SetActive(active);
        }
        private void activateArrow(bool active)
        {
            Setting.Arrow.gameObject.SetActive(active);
        }




        /// <summary>
        /// Places the arrow one world unit above the given position.
        /// </summary>
        private void moveArrow(Vector2 target)
        {
            Setting.Arrow.gameObject.transform.position = target + new Vector2(0, 1f);
        }

        /// <summary>
        /// Sets interactable on all six button roots; each root needs a Button component.
        /// </summary>
        private void activateAllButtons(bool active)
        {
            Buttons.ArrestButtonRoot.GetComponent<Button>().interactable = active;
            Buttons.PassButtonRoot.GetComponent<Button>().interactable = active;
            Buttons.PauseButtonRoot.GetComponent<Button>().interactable = active;
            Buttons.ReturnButtonRoot.GetComponent<Button>().interactable = active;
            Buttons.HelpButtonRoot.GetComponent<Button>().interactable = active;
            Buttons.NextQuizButtonRoot.GetComponent<Button>().interactable = active;           
        }

        /// <summary>
        /// Shows the overlay: empty dialog text, a background that fills to full over
        /// _doFillAmountTime, and the blocker that keeps clicks from reaching the game.
        /// </summary>
        private void activeAll()
        {
            Setting.DialogText.text = "";
            Setting.DialogText.gameObject.SetActive(true);
            Setting.Background.DOFillAmount(1f, _doFillAmountTime);
            Setting.BlockImage.gameObject.SetActive(true);
        }
        /// <summary>
        /// Reverses activeAll and also hides the arrow; the background drains over
        /// _doFillAmountTime.
        /// </summary>
        private void releaseAll()
        {
            Setting.DialogText.text = "";
            Setting.DialogText.gameObject.SetActive(false);
            Setting.Background.DOFillAmount(0f, _doFillAmountTime);
            Setting.BlockImage.gameObject.SetActive(false);
            Setting.Arrow.gameObject.SetActive(false);
        }

        /// <summary>
        /// True exactly when DaStageGameLevel's current judgement equals the given one; the
        /// WaitUntil calls poll it every frame.
        /// </summary>
        public bool IsCurrentJudgement(eEntranceJudgment judge)
        {
            if (DaStageGameLevel.Instance.CurrentJudgement != judge)
            {
                return false;
            }
            return true;
        }       
    }
}
