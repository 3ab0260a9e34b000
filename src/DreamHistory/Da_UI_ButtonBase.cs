/*
 * Shows normal, hover and pressed looks for a Button on the same GameObject by switching named
 * child images and texts on and off. Awake adds pointer callbacks through a new EventTrigger, then
 * finds the child graphics once and keeps them in Base. The end of that lookup and every OnEnable
 * reset the normal look. Each pointer handler toggles the kept objects and points the Button's
 * targetGraphic at the image now showing. The handlers are virtual and the callbacks call them
 * through virtual dispatch, so a subclass override receives the events.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Zensator.DreamHistory
{
	/// <summary> 기본 버튼 프레팹 </summary>
	public class Da_UI_ButtonBase : MonoBehaviour
	{
		#region nVar
		/// <summary>
		/// Child GameObject names that the lookup matches exactly. They are hidden in the
		/// Inspector, so these defaults apply unless code changes them.
		/// </summary>
		[Serializable]
		public class NSetting
		{
			[HideInInspector] 
			public string Name_ImageNormal = "Img_Normal";
			[HideInInspector] 
			public string Name_ImagePress = "Img_Press";
			
			[HideInInspector] 
			public string Name_TextImageNormal = "Img_Text";
			
			[HideInInspector] 
			public string Name_TextImagePress = "Img_Text_Press";
			
			[HideInInspector] 
			public string Name_Hover = "Img_Hover";
			
			[HideInInspector] 
			public string Name_Text = "Tx_Normal";
			[HideInInspector] 
			public string Name_TextPress = "Tx_Press";

			public string HoverSoundName;
			public string PressSoundName;
		}
		/// <summary>
		/// setBaseComponent always overwrites MyButton, but it only fills the other fields when a
		/// matching child is found.
		/// </summary>
		[Serializable]
		public class NBase
		{
			public Button MyButton;
			public Image NormalImage;
			public Image PressImage;
			public Image HoverImage;
			public Image NormalTextImage;
			public Image PressTextImage;
			public Text TextNormal;
			public Text TextPress;
		}

		public NSetting Setting = new NSetting();
		public NBase Base = new NBase();
		#endregion
		#region Up&Down
		public virtual void Awake()
        {
            initialize();
        }
		/// <summary>
		/// Unity runs Awake before the first OnEnable, so Base is already filled here. Each later
		/// re-enable clears any pressed or hover look left from before the object was disabled.
		/// </summary>
		private void OnEnable()
		{
			onInit();
		}
		private void initialize()
        {
			addEventTrigger();
			setBaseComponent();
        }
        private void addEventTrigger()
        {
			// Each call adds another EventTrigger, so this must run only once per object, or every
			// pointer event is handled more than once.
			var eventTrigger = gameObject.AddComponent<EventTrigger>();
            
            EventTrigger.Entry enter = new EventTrigger.Entry();
            enter.eventID = EventTriggerType.PointerEnter;            
            enter.callback.AddListener((data) => { OnEvent_PointerEnter((PointerEventData)data); });
            eventTrigger.triggers.Add(enter);

            EventTrigger.Entry exit = new EventTrigger.Entry();
            exit.eventID = EventTriggerType.PointerExit;            
            exit.callback.AddListener((data) => { OnEvent_PointerExit((PointerEventData)data); });
            eventTrigger.triggers.Add(exit);

            EventTrigger.Entry press = new EventTrigger.Entry();
            press.eventID = EventTriggerType.PointerDown;          
            press.callback.AddListener((data) => { OnEvent_PointerDown((PointerEventData)data); });
            eventTrigger.triggers.Add(press);

            EventTrigger.Entry release = new EventTrigger.Entry();
            release.eventID = EventTriggerType.PointerUp;
            release.callback.AddListener((data) => { OnEvent_PointerUp((PointerEventData)data); });
            eventTrigger.triggers.Add(release);
            
        }
        public void setBaseComponent()
		{
			// Needs a Button on this same GameObject; without one, the next line throws.
			Base.MyButton = GetComponent<Button>();

			// The search includes inactive children and this object itself. If two objects share a
			// matched name, the last one returned wins.
			var images = Base.MyButton.gameObject.GetComponentsInChildren<Image>(true);
			foreach (var img in images)
			{
				if (img.gameObject.name == Setting.Name_ImageNormal)
					Base.NormalImage = img;
				else if (img.gameObject.name == Setting.Name_ImagePress)
					Base.PressImage = img;
				else if (img.gameObject.name == Setting.Name_TextImageNormal)
					Base.NormalTextImage = img;
				else if (img.gameObject.name == Setting.Name_TextImagePress)
					Base.PressTextImage = img;
				else if (img.gameObject.name == Setting.Name_Hover)
					Base.HoverImage = img;
			}

			var texts = Base.MyButton.gameObject.GetComponentsInChildren<Text>(true);
			foreach (var txt in texts)
			{
				if (txt.gameObject.name == Setting.Name_Text)
					Base.TextNormal = txt;
				else if (txt.gameObject.name == Setting.Name_TextPress)
					Base.TextPress = txt;
			}

			// A new ColorBlock starts with zeroed colors and a zero multiplier, so every field is
			// set here. All-white tints leave the images' own colors alone, so the look changes
			// only through the image swaps below.
			ColorBlock colors = new ColorBlock();
			colors.colorMultiplier = 1.0f;
			colors.fadeDuration = 0.1f;
			colors.normalColor = Color.white;
			colors.highlightedColor = Color.white;
			colors.pressedColor = Color.white;
			colors.disabledColor = Color.white;
			colors.selectedColor = Color.white;
			Base.MyButton.colors = colors;
			
			onInit();
			
		}
		public void onInit()
		{
			// NormalImage and PressImage are used without null checks, so children with both
			// configured names must exist. The other parts are optional.
			Base.MyButton.targetGraphic = Base.NormalImage;
			Base.NormalImage.gameObject.SetActive(true);
			Base.PressImage.gameObject.SetActive(false);
			Base.TextNormal?.gameObject.SetActive(true);
			Base.NormalTextImage?.gameObject.SetActive(true);
			Base.PressTextImage?.gameObject.SetActive(false);
			Base.TextPress?.gameObject.SetActive(false);
			Base.HoverImage?.gameObject.SetActive(false);
		}
        #endregion
        #region Core Fn
        public virtual void OnEvent_PointerEnter(PointerEventData data)
		{
			Debug.Log("버튼 진입");
			Base.NormalImage?.gameObject.SetActive(true);
			Base.NormalTextImage?.gameObject.SetActive(true);
			Base.TextNormal?.gameObject.SetActive(true);
			
			// Hover is an overlay shown on top of the normal image, not a replacement for it.
			Base.HoverImage?.gameObject.SetActive(true);

			Base.MyButton.targetGraphic = Base.NormalImage;
			Base.PressImage?.gameObject.SetActive(false);
			Base.PressTextImage?.gameObject.SetActive(false);
			Base.TextPress?.gameObject.SetActive(false);
		}
		public virtual void OnEvent_PointerExit(PointerEventData data)
		{
			Debug.Log("버튼 진입");
			Base.NormalImage?.gameObject.SetActive(true);
			Base.NormalTextImage?.gameObject.SetActive(true);
			Base.TextNormal?.gameObject.SetActive(true);
			Base.MyButton.targetGraphic = Base.NormalImage;

			Base.PressImage?.gameObject.SetActive(false);
			Base.PressTextImage?.gameObject.SetActive(false);
			Base.TextPress?.gameObject.SetActive(false);
			Base.HoverImage?.gameObject.SetActive(false);
		}
		public virtual void OnEvent_PointerDown(PointerEventData data)
		{            
			Debug.Log("버튼 다운");
			// Down hides the whole normal set and shows the pressed set, and leaves the hover
			// overlay as it was.
			Base.NormalImage?.gameObject.SetActive(false);
			Base.NormalTextImage?.gameObject.SetActive(false);
			Base.TextNormal?.gameObject.SetActive(false);
            
			Base.MyButton.targetGraphic = Base.PressImage;
			Base.PressImage?.gameObject.SetActive(true);
			Base.PressTextImage?.gameObject.SetActive(true);
			Base.TextPress?.gameObject.SetActive(true);
        }
        public virtual void OnEvent_PointerUp(PointerEventData data)
		{
			Debug.Log("버튼 업");
			// Up restores the normal set without touching the hover overlay, which stays as Enter
			// or Exit last left it.
			Base.NormalImage?.gameObject.SetActive(true);
			Base.NormalTextImage?.gameObject.SetActive(true);
			Base.TextNormal?.gameObject.SetActive(true);
            
			Base.MyButton.targetGraphic = Base.NormalImage;
			Base.PressImage?.gameObject.SetActive(false);
			Base.PressTextImage?.gameObject.SetActive(false);
			Base.TextPress?.gameObject.SetActive(false);
        }
		#endregion
	}
}
