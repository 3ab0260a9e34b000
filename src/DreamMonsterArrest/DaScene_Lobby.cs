/*
 * Turns on the lobby window and plays the lobby BGM while enabled, and stops the BGM when
 * disabled. Awake runs the main-game window's Awake first, and the tutorial window's Awake when
 * the tutorial flag is set. It then attaches DaRoot's click handler to every button, including
 * inactive ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zensator.DreamMonsterArrest
{
	public class DaScene_Lobby : JScene
	{
		public GameObject Window_Lobby;

		public void Awake()
		{
			// This runs first so that DaWindow_MainGame.Instance is read only after that window's
			// Awake.
			Window_Maingame.GetComponent<DaWindow_MainGame>().Awake();
			if (DaWindow_MainGame.Instance.TutorialWindow.IsTutorial)
			{
                Window_Tutorial.GetComponent<DaWindow_Tutorial>().Awake();
			}
			collectAllButtons();
		}

		public override void OnEnable()
		{
			base.OnEnable();
			Window_Lobby?.SetActive(true);

			JSoundManager.Instance.PlayBGM("BGM_Lobby", true, false);
		}

		public override void OnDisable()
		{
			base.OnDisable();

			JSoundManager.Instance.StopBGM();
		}

		public GameObject Window_Maingame;
		public GameObject Window_Tutorial;

		/// <summary>
		/// Runs once, from Awake, so each button gets one click listener.
		/// </summary>
		public void collectAllButtons()
		{
			var buttons = new List<Button>();

			buttons.AddRange(Window_Lobby.gameObject.GetComponentsInChildren<Button>(true));

			buttons.AddRange(Window_Maingame.gameObject.GetComponentsInChildren<Button>(true));

			foreach (var button in buttons)
			{
				button.onClick.AddListener(DaRoot.Instance.OnClick_Button);
			}
		}
	}
}
