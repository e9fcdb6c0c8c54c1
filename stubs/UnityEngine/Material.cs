// Stand-in for Unity's engine: what a Renderer draws with; here only its colour.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}
}
