// Stand-in for Unity's engine: text shown in the scene.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
	}
}
