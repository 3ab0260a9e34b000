// Stand-in for UnityEngine.UI.Graphic (Unity is not available here).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
	}
}
