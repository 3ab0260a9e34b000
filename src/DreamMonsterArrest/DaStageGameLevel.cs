/*
 * Runs one level as a queue of visitors. The actor loop walks SettingActors in order. For each one
 * it spawns a random human prefab at x = 11, fetches its quizzes, walks it to the centre and waits
 * while the player answers. EntranceJudgment records approve or reject and switches the entrance
 * state to ActorExit, which ends the wait. The exit then plays one of four outcomes (monster or
 * citizen, approved or rejected), spawns a result effect, updates score, health and timer, and
 * destroys everything spawned for that actor. The shared game timer drains only during that wait
 * in the Playing state, and the retry popup opens after the last actor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Zensator.DreamMonsterArrest
{
	public class DaStageGameLevel : DaBaseObject
	{
        /// <summary>
        /// Set in Awake; the latest level instance wins.
        /// </summary>
        public static DaStageGameLevel Instance;
        
        [Serializable]
        public class NLevelSetting
		{
			/// <summary>
			/// GameTime goes to DaNetDataCenter.InitGameLevel through the scene; each failed
			/// judgement lowers Health by 10.
			/// </summary>
			public float GameTime = 90;
			public int Health = 100;
        }

        public NLevelSetting LevelSetting = new NLevelSetting();

        [Serializable]
        public class NSettingActor
        {
            public bool IsMonster;
            /// <summary>
            /// Its enum name picks the monster prefab under "01. Actors/Monsters/" when a monster
            /// is revealed.
            /// </summary>
            public eActorType ActorType;
            /// <summary>
            /// Not serialized; NewStageActor refills it each time this actor comes up.
            /// </summary>
            [NonSerialized]
            public List<DaNetData_Quiz> NetQuizzes;
            /// <summary>
            /// Number of quizzes requested from DaNetDataCenter.FindRandomQuizzes for this actor.
            /// </summary>
            public int QuizCount = 1;
        }

        public NSettingActor[] SettingActors;

        [Serializable]
        public class NSettingTalk
        {
            public eStageEventType EventType;
            public string[] Texts;
        }

        public NSettingTalk[] SettingTalks;


        // stage state
        protected NSettingActor _currentSettingActor;
        protected DaStageActor _currentActor;

        protected DaNetData_Quiz _currentQuiz;
        protected int _currentQuizIndex;

		// another object
		protected List<GameObject>	_anotherActors = new List<GameObject>();
		protected List<GameObject> _stageFXs = new List<GameObject>();


		/// <summary>
		/// Only valid while an actor is active, because RemoveStageActor sets _currentSettingActor
		/// to null.
		/// </summary>
		public List<DaNetData_Quiz>	CurrentActorQuizzes { get { return _currentSettingActor.NetQuizzes; } }
        /// <summary>
        /// Counts the list actually returned, not QuizCount.
        /// </summary>
        public int					CurrentActorQuizCount { get { return CurrentActorQuizzes.Count; } }

        // entrance
        protected eEntranceState _entranceState = eEntranceState.None;
        /// <summary>
        /// Set by EntranceJudgment and read at exit to pick the outcome.
        /// </summary>
        protected eEntranceJudgment _entranceJudgment = eEntranceJudgment.None;

        // judgement
		protected int _judgement_Success = 0;
		protected int _judgement_Fail = 0;

		public int Total_JudgementSuccess { get { return _judgement_Success; } }
		public int Total_JudgementFail { get { return _judgement_Fail; } }
        public eEntranceJudgment CurrentJudgement { get { return _entranceJudgment; } }

        // prefab resources
        protected Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        protected GameObject _background;
		

        public virtual void Awake ()
        {
            Instance = this;
        }

        public void Update()
        {
        }


        public virtual void OnEnable ()
        {
            DaWindow_MainGame.Instance.RefreshWindow();

            // StartCoroutine runs up to the first yield at once, so the first actor spawns inside
            // this call.
            StartCoroutine(Coroutine_GameLevelLoop());

            // The block image stays up until the first actor starts walking in.
            DaWindow_MainGame.Instance.BlockImage.BlockImage.SetActive(true);
            
            // For stage 3 this loads "04. Background/Background_Stage3". It is parented to the
            // window's background canvas, outside this object, so OnDisable must destroy it
            // explicitly.
            _background = InstantiatePrefab($"04. Background/Background_Stage{DaNetDataCenter.Stage}", Vector3.zero, Quaternion.identity, DaWindow_MainGame.Instance.BackGrounds.BackGroundCanvas.transform);
        }

        public virtual void OnDisable()
        {
            Destroy(_background);
            
            RemoveStageActor();
            DaWindow_MainGame.Instance.BlockImage.BlockImage.SetActive(false);
            RemoveStageObject();
			RemoveAnotherActor();

			ClearPrefabs();
            
			if(null != DaWindow_Tutorial.Instance) DaWindow_Tutorial.Instance.Close();
			StopAllCoroutines();
            DOTween.KillAll();
        }

        public IEnumerator Coroutine_GameLevelLoop()
        {
            // Each actor finishes entering, quizzing, exiting and clean-up before the next one
            // spawns.
            foreach (NSettingActor nextSettingActor in SettingActors)
            {
                yield return coroutine_StageActor(nextSettingActor);
            }

            DaWindow_MainGame.Instance.BlockImage.BlockImage.SetActive(false);
            DaWindow_MainGame.Instance.OpenRetryPopup();
        }

        private IEnumerator coroutine_StageActor (NSettingActor nextSettingActor)
        {
            NewStageActor(nextSettingActor);

            yield return coroutine_StageActorEnter();

            // actor quiz
            while (null != _currentActor)
            {
                // CheckGameOver also drains the game timer, so time runs only inside this wait.
                if (CheckGameOver())
                {
                    DaWindow_MainGame.Instance.BlockImage.BlockImage.SetActive(false);
                    DaWindow_MainGame.Instance.OpenRetryPopup();
                }
                else if (DaNetDataCenter.GameState == eGameState.Playing && _entranceState != eEntranceState.ActorQuiz)
                {
                    break;
                }
                
                yield return null;
            }

            // actor exit
            yield return coroutine_StageActorExit();

            // ClearPrefabs drops cached references, so the next actor's prefabs load again.
            RemoveStageObject();
			RemoveAnotherActor();
            RemoveStageActor();
			ClearPrefabs();
        }

        public virtual bool CheckGameOver()
        {
            if(DaNetDataCenter.GameState == eGameState.Playing)
            {
                // Game over needs the timer strictly below zero: 0.01 left with a frame of 0.016
                // gives -0.006 and returns true.
                DaNetDataCenter.GameTimer -= Time.deltaTime;
                if(DaNetDataCenter.GameTimer < 0)
                {
                    return true;
                }
            }
            
            return false;
        }

        IEnumerator coroutine_StageActorEnter()
        {
            ChangeEntranceState (eEntranceState.ActorEnter);

            // The block image is lowered as each actor starts entering and raised again at exit.
            DaWindow_MainGame.Instance.BlockImage.BlockImage.SetActive(false);
            
            // Walks from the spawn at x = 11 to the centre over 3 seconds.
            yield return coroutine_MoveStageActor(0);

            ChangeEntranceState (eEntranceState.ActorQuiz);
        }

		IEnumerator coroutine_StageActorExit()
        {
            DaWindow_MainGame.Instance.BlockImage.BlockImage.SetActive(true);
            DaWindow_MainGame.Instance.ClearQuiz();

            string strResult = "";

			// make result
			if (_currentSettingActor.IsMonster)
			{
				if (eEntranceJudgment.Approved == _entranceJudgment)
				{
					Debug.Log("몬스터 입국 승인함");
					strResult = "Fail";

					// Swaps the human disguise for the monster prefab at the same spot;
					// _currentActor now points at the monster.
					revealStageActor();
					yield return null;
					_currentActor.PlayMotion("hurt");
					yield return new WaitForSeconds(2f);

					// Walks back out to x = 11, the spawn side.
					yield return coroutine_MoveStageActor(11);
				}
				else
				{
					Debug.Log("몬스터 입국 거절함");
					strResult = "Success";

					revealStageActor();
					yield return null;
					_currentActor.PlayMotion("die");

                    yield return coroutine_ArrestStageActor();
                }
			}
			else
			{
				if (eEntranceJudgment.Approved == _entranceJudgment)
				{
					Debug.Log("시민 입국 승인함");
					strResult = "Success";

					_currentActor.PlayMotion("dance2");
					yield return new WaitForSeconds(2f);

					// Walks through to x = -11, the side opposite the spawn.
					yield return coroutine_MoveStageActor(-11);
				}
				else
				{
					Debug.Log("시민 입국 거절함");
					strResult = "Fail";

					_currentActor.PlayMotion("sad");
                    
                    yield return coroutine_ArrestStageActor();
                }
			}

			// result
			string fxPath = "03. FX/FX_" + strResult;
			// Loads "03. FX/FX_Success" or "03. FX/FX_Fail", tracked in _stageFXs so
			// RemoveStageObject destroys it.
			GameObject fx = InstantiatePrefab(fxPath, new Vector3(0, 0, -5), Quaternion.identity);
			_stageFXs.Add(fx);
            // Plays "Judgement_Success" or "Judgement_Fail".
            playResultSound(strResult);

			// calculate result

			calculateInformation(strResult);
            // The result stays on screen for 4 seconds before the actor loop cleans up.
            yield return new WaitForSeconds (4f);
        }

        IEnumerator coroutine_ArrestStageActor()
        {
            // Captured before the police arrive; they stop 4.5 units to either side of it.
            Vector3 pos = _currentActor.transform.position;
            string policePath = "01. Actors/Humans/Police";

            // Both police spawn at the same off-screen point. Their y of -2.5 matches the actor's
            // downward shift in NewStageActor.
            DaStageActor police1 = InstantiatePrefab(policePath, new Vector3(11f, -2.5f, 0), Quaternion.identity).GetComponent<DaStageActor>();
            DaStageActor police2 = InstantiatePrefab(policePath, new Vector3(11f, -2.5f, 0), Quaternion.identity).GetComponent<DaStageActor>();
			_anotherActors.Add(police1.gameObject);
			_anotherActors.Add(police2.gameObject);
			
			police1.transform.localScale = new Vector3(2.5f, 2.5f, 1);
            police2.transform.localScale = new Vector3(2.5f, 2.5f, 1);

            yield return null;
            
            police1.PlayMotion("run");
            police2.PlayMotion("run");
            police1.gameObject.transform.DOMove(pos - new Vector3(4.5f, 0, 0), 1f);
            police2.gameObject.transform.DOMove(pos + new Vector3(4.5f, 0, 0), 1f);

            yield return new WaitForSeconds(1f);

            // After the 1-second run, police1 is mirrored while police2 attacks.
            police1.transform.localScale = new Vector3(-2.5f, 2.5f, 1);
            police1.PlayMotion("idle");
            police2.PlayMotion("attack-stab");
            

            yield return new WaitForSeconds(2f);

            // The actor is mirrored, then all three move to local x 20 linearly in 1 second.
            _currentActor.transform.localScale = new Vector3(-2.5f, 2.5f, 1);
            police1.PlayMotion("push");
            police2.PlayMotion("pull");
            _currentActor.PlayMotion("walk");
            
            police1.gameObject.transform.DOLocalMoveX(20, 1f).SetEase(Ease.Linear);
            police2.gameObject.transform.DOLocalMoveX(20, 1f).SetEase(Ease.Linear);
            _currentActor.transform.DOLocalMoveX(20, 1f).SetEase(Ease.Linear);

            yield return new WaitForSeconds(1f);
        }

        public virtual void ChangeEntranceState(eEntranceState entranceState)
        {
            _entranceState = entranceState;
        }
        
        public void EntranceJudgment (eEntranceJudgment judgment)
        {
            JSoundManager.Instance.PlayEffectSync("Sound_JudgementButton", 3.0f, 0);
            _entranceJudgment = judgment;

            // Switching to ActorExit is what releases the wait loop in coroutine_StageActor.
            ChangeEntranceState (eEntranceState.ActorExit);
        }

        public DaStageActor NewStageActor (NSettingActor nextSettingActor)
        {
            string dataGroup = DaNetDataCenter.Stage.ToString();
            // The integer overload excludes the maximum, so this gives 0 to 8. Stage 2 with 5
            // loads "01. Actors/Humans/Human25".
            string actorId = UnityEngine.Random.Range(0, 9).ToString();

            string stringId = "Human" + dataGroup + actorId;
            string stageActorPath = $"01. Actors/Humans/{stringId}";

            _currentActor = InstantiatePrefab(stageActorPath, new Vector3(11, 0, 0), Quaternion.identity).GetComponent<DaStageActor>();
            _currentSettingActor = nextSettingActor;
            // Quizzes are drawn per actor for the current grade and stage.
            _currentSettingActor.NetQuizzes = DaNetDataCenter.FindRandomQuizzes(DaNetDataCenter.Grade, DaNetDataCenter.Stage, _currentSettingActor.QuizCount);

            _currentActor.transform.localScale = new Vector3(2.5f, 2.5f, 1f);
            // Moves the spawn point to (11, -2.5, 0).
            _currentActor.transform.Translate(0f, -2.5f, 0f);
            // The first quiz appears at once, while the actor is still walking in.
            ShowQuiz(0);

            return _currentActor;
        }

        public void RemoveStageActor()
        {
            if (_currentActor != null)
            {
                Destroy(_currentActor.gameObject);
            }

            _currentActor = null;
            _currentSettingActor = null;
        }

		public void RemoveAnotherActor()
		{
			foreach(var actor in _anotherActors)
			{
				if(null != actor) Destroy(actor);
			}

            _anotherActors.Clear();
		}

        public void RemoveStageObject ()
		{
			foreach(var actor in _stageFXs)
			{
				if(null != actor) Destroy(actor);
			}

            _stageFXs.Clear();
        }

		void revealStageActor()
		{
			// Position and type must be read first, because RemoveStageActor nulls both
			// _currentActor and _currentSettingActor.
			Vector3 pos = _currentActor.transform.position;
			string actorType = _currentSettingActor.ActorType.ToString();

			RemoveStageActor ();

			string actorPath = $"01. Actors/Monsters/{actorType}";
			string fxPath = "03. FX/FX_Explosion";

			_currentActor = InstantiatePrefab (actorPath, pos, Quaternion.identity).GetComponent<DaStageActor>();
			GameObject fx = InstantiatePrefab (fxPath, pos + new Vector3 (0, 1, -2), Quaternion.identity);
			_stageFXs.Add(fx);

			_currentActor.transform.localScale = new Vector3 (-2.5f, 2.5f, 1f);
		}

		IEnumerator coroutine_MoveStageActor(float targetX)
		{
			yield return null;

			_currentActor.PlayMotion("walk");
			// The wait equals the tween length, so idle starts when the walk ends.
			_currentActor.transform.DOMoveX(targetX, 3f);
			yield return new WaitForSeconds(3f);

			_currentActor.PlayMotion("idle");
		}

        public bool ShowQuiz(int quizIndex)
        {
            // With 3 quizzes, index 3 fails this check and nothing changes.
            if (CurrentActorQuizCount <= quizIndex) return false;

            _currentQuiz = CurrentActorQuizzes[quizIndex];
            _currentQuizIndex = quizIndex;
            
            DaWindow_MainGame.Instance.ShowQuiz(_currentQuiz, _currentSettingActor.IsMonster);

            DaWindow_MainGame.Instance.InactiveNextQuiz(_currentQuizIndex);
			return true;
        }

		public bool NextQuiz()
		{
            // At index 2 of 3 quizzes, 2 + 1 = 3 is not below 3, so it returns false; otherwise
            // the index is pre-incremented and that quiz is shown.
            if (CurrentActorQuizCount <= _currentQuizIndex + 1) return false;

			DaWindow_MainGame.Instance.ClearQuiz();

			_currentQuiz = CurrentActorQuizzes[++_currentQuizIndex];
			DaWindow_MainGame.Instance.ShowQuiz(_currentQuiz, _currentSettingActor.IsMonster);
            DaWindow_MainGame.Instance.InactiveNextQuiz(_currentQuizIndex);

            return true;
        }

        public GameObject LoadPrefab(string resourcePath)
        {
            // A cache miss loads from Resources and stores the result, so repeated police and FX
            // spawns share one load.
            GameObject prefab = _prefabs.GetValue(resourcePath);

            if(null == prefab)
            {
                prefab = Resources.Load(resourcePath) as GameObject;
                _prefabs[resourcePath] = prefab;
            }

            return prefab;
        }
        
        public GameObject InstantiatePrefab(string resourcePath, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            // Returns null for an empty path or a resource that fails to load.
            if (resourcePath.IsEmpty()) return null;
			
			GameObject prefab = LoadPrefab(resourcePath);
            if (null == prefab) return null;

			return Instantiate(prefab, position, rotation, parent);
        }

        public void ClearPrefabs()
        {
            _prefabs.Clear();
        }

        private void playResultSound(string result)
        {
            string resourcePath = "Judgement_" + result;
            JSoundManager.Instance.PlayEffectSync(resourcePath, 2.0f, 0);
        }

        private void calculateInformation(string judgement)
        {
            if ("Success" == judgement)
			{
				// In the monster-rejected case, the score comes from the revealed monster prefab's
				// Setting, not the human's.
				DaNetDataCenter.Score += _currentActor.Setting.Score;
				_judgement_Success++;
			}
			else if ("Fail" == judgement)
			{
				// A failure costs 10 health and 5 seconds of game time: 30 seconds left becomes
				// 25.
				LevelSetting.Health -= 10;
				DaNetDataCenter.GameTimer -= 5;
				_judgement_Fail++;
			}
        }
    }
}
