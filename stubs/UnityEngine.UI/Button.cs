// Stand-in for UnityEngine.UI.Button (Unity is not available here): UnityHost.Click presses it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public bool interactable { get; set; } = true;

		public ColorBlock colors { get; set; }

		public Graphic targetGraphic { get; set; }
	}
}
