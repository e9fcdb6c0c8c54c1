// Stand-in for Unity's engine: walks its object to the destination in a straight line.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		bool walking;

		public Vector3 destination { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			walking = true;
			return true;
		}

		void Update()
		{
			if (!walking)
				return;
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			walking = way.magnitude > step;
			transform.position = walking ? transform.position + way * (step / way.magnitude) : destination;
		}
	}
}
