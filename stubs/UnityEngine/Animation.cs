// Stand-in for Unity's engine: legacy animation; it keeps the name of the clip now playing.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		internal string playing;

		public void CrossFade(string animation)
		{
			playing = animation;
		}
	}
}
