// Stand-in for UnityEngine.UI.InputField (Unity is not available here).
namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour
	{
	}
}
