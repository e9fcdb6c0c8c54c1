// Stand-in for Unity's engine: particles, drawn by the object's Renderer. Nothing is drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
	}
}
