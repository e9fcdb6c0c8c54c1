// Stand-in for Unity's engine: an image, here a blank placeholder with a name.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
