/*
 * Runs the main game scene. When enabled, it shows the main-game window, shows the tutorial window
 * too when the main window's tutorial flag is set, loads the level for the stage and level stored
 * in DaNetDataCenter, and starts the in-game music. When disabled, it undoes all of that.
 * OpenLevel is the one path for the first load, restart and next level: it stores stage and level
 * back, replaces any running level instance, initialises the game from the level's GameTime,
 * refreshes the window, sets Playing and starts the tutorial. Play and pause are only flags in
 * DaNetDataCenter, which the level's coroutines read.
 */
using System;
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
    public class DaScene_MainGame : JScene
    {
        /// <summary>
        /// Set in Awake, so the most recently awakened scene wins.
        /// </summary>
        public static DaScene_MainGame Instance;

        [Serializable]
        public class NSetting
        {
            public DaWindow_MainGame Window_MainGame;
            public DaWindow_Tutorial Window_Tutorial;
        }

        public NSetting Setting = new NSetting();

        public DaRoot Root { get { return DaRoot.Instance; } }

        // level
        public DaStageGameLevel GetGameLevel { get { return _gameLevelRoot; } }

        DaStageGameLevel _gameLevelRoot;


        public void Awake ()
        {
            Instance = this;
        }

        public override void OnEnable ()
        {
            base.OnEnable();

            Setting.Window_MainGame.gameObject.SetActive(true);
            // The tutorial window runs its loop while the first level is played as the tutorial.
            if (Setting.Window_MainGame.TutorialWindow.IsTutorial)
                Setting.Window_Tutorial.gameObject.SetActive(true);
            // Reads whatever stage and level the lobby stored before the scene change.
            OpenLevel(DaNetDataCenter.Stage, DaNetDataCenter.GameLevel);

            JSoundManager.Instance.PlayBGM("BGM_InGame", true);
        }
        
        public override void OnDisable ()
        {
            if (null != _gameLevelRoot)
            {
                Destroy(_gameLevelRoot.gameObject);
            }

            Setting?.Window_MainGame?.gameObject?.SetActive(false);

            JSoundManager.Instance.StopBGM();

            // Stops coroutines started on this component only; the level object runs its own,
            // which end when it is destroyed above.
            StopAllCoroutines();

            base.OnDisable();
        }
        
        
        public void OpenLevel (int stage, int level)
        {
            DaNetDataCenter.Stage = stage;
            DaNetDataCenter.GameLevel = level;

            if (null != _gameLevelRoot)
            {
                // Destroyed at once, so the old level's OnDisable (DOTween.KillAll) runs before the
                // new level's first quiz tweens begin.
                DestroyImmediate(_gameLevelRoot.gameObject);
            }

            // Two-digit, zero-padded names: stage 1, level 3 gives "02. Levels/GameLevel01-03".
            string resourcePath = string.Format("02. Levels/GameLevel{0:00}-{1:00}", stage, level);
            GameObject obj = Resources.Load<GameObject> (resourcePath);
            // For an active prefab, Instantiate runs the level's Awake and OnEnable at once, so
            // its actor loop has already spawned the first actor before the lines below run.
            _gameLevelRoot = Instantiate(obj, Vector3.zero, Quaternion.identity, transform).GetComponent<DaStageGameLevel>();

            // GameTime is 90 unless the level prefab overrides it.
            DaNetDataCenter.InitGameLevel(_gameLevelRoot.LevelSetting.GameTime);
            Setting.Window_MainGame.RefreshWindow();

            PlayLevel();

            DaWindow_MainGame.Instance.StartTutorial();
        }

        public void PlayLevel ()
        {
            DaNetDataCenter.GameState = eGameState.Playing;
        }

        public void PauseLevel ()
		{
			DaNetDataCenter.GameState = eGameState.Pause;
        }

        public void RestartLevel()
        {
            OpenLevel(DaNetDataCenter.Stage, DaNetDataCenter.GameLevel);
        }
        
        public bool OpenNextLevel()
        {
            // The level is advanced before the check: with MaxLevelPerStage 5 and level 5, it
            // becomes 6, 5 < 6, and false is returned without loading anything.
            DaNetDataCenter.GameLevel++;

            if (Root.GameSetting.MaxLevelPerStage < DaNetDataCenter.GameLevel)
            {
                Debug.Log("Last Level");
                return false;
            }

            OpenLevel(DaNetDataCenter.Stage, DaNetDataCenter.GameLevel);
            return true;
        }
    }
}
