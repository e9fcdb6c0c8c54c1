// Stand-in for Unity's engine: draws its object (nothing is drawn here); each keeps its own material.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder;
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}
}
