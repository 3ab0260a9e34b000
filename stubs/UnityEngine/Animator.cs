// Stand-in for UnityEngine.Animator (Unity is not available here): it keeps the state it plays.
namespace UnityEngine
{
	public class Animator : MonoBehaviour
	{
		/// <summary> The state last played (not Unity's). </summary>
		public string State { get; private set; }

		public void Play(string stateName)
		{
			State = stateName;
		}
	}
}
