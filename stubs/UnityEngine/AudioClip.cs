// Stand-in for Unity's engine: a sound, here a blank placeholder with a name and a length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}
}
