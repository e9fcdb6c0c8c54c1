// Stand-in for Unity's engine: legacy particles; emit turns them on. Nothing is drawn.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
