// Stand-in for UnityEngine.AudioClip (Unity is not available here): a named, silent clip.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
