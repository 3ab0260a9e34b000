/*
 * Bootstraps the game from one scene object: on Awake it publishes itself as the static instance,
 * configures asset loading and the GUI prefab path, loads data tables from the assigned JSON
 * asset, prepares the net data and subscribes the shared button click handler; on Start it loads
 * the configured start scene. Other windows reach it through Instance to return to the lobby with
 * a fade.
 */
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
    public class DaRoot : MonoBehaviour
    {
        [System.Serializable]
        public class NManager
        {
            public JSceneManager SceneManager;
            public JSoundManager SoundManager;

            public DaScene_Lobby Scene_Lobby;
            public DaScene_MainGame Scene_MainGame;
            public Canvas MainCanvas;
        }

        [System.Serializable]
        public class NGameSetting
        {
            public TextAsset DataInfoJson;
            public bool Sound = true;
            public float GameSpeed = 1f;
            public int MaxLevelPerStage = 5;
            public string StartScene = "DaScene_Lobby";
        }

        /// <summary>
        /// Set in Awake, so it is only valid once this component's Awake has run.
        /// </summary>
        public static DaRoot Instance;

        public NManager Manager = new NManager();
        public NGameSetting GameSetting = new NGameSetting();

        public DaScene_Lobby Scene_Lobby => Manager.Scene_Lobby;
        public DaScene_MainGame Scene_MainGame => Manager.Scene_MainGame;

        public void Awake()
        {
            Instance = this;
            JAssetManager.DefaultAssetType = eAssetType.UnityResources;
            JWindow_base.GuiPath = "01. Gui/Prefabs/";

            // Runs in Awake so the data is loaded before Start triggers the first scene change.
            DaDataInfoManager.LoadAll(GameSetting.DataInfoJson);
            DaNetDataCenter.InitVirtualDatas();
            JEventHandler.RegisterEvent("OnClickButton", OnClick_Button);
        }

        public void Start()
        {
            changeStartScene();
        }

        private void changeStartScene()
        {
            Manager.SceneManager.ChangeScene(GameSetting.StartScene).WrapErrors();
        }

        public void ChangeToLobby()
        {
            // The scene change is requested inside the fade callback of a one-second fade.
            JSingleton<JWindowManager>.Instance.FadeOutIn(1f, () =>
            {
                Manager.SceneManager.ChangeScene("DaScene_Lobby").WrapErrors(); 
            });
        }

        public void OnClick_Button()
        {
            JSoundManager.Instance.PlayEffectSync("Sound_Click", 2f, 0);
            Debug.Log("Click");
        }
        
}
}
