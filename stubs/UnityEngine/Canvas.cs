// Stand-in for UnityEngine.Canvas (Unity is not available here).
namespace UnityEngine
{
	public class Canvas : MonoBehaviour
	{
	}
}
