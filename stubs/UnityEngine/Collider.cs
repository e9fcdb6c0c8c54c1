// Stand-in for Unity's engine: makes its object's box (position ± scale / 2) hit by raycasts.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
