// Stand-in for Unity's engine: a rotation, kept here as its Euler angles in degrees.
namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; set; }

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return Euler(new Vector3(x, y, z));
		}

		public static Quaternion Euler(Vector3 euler)
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = euler;
			return q;
		}
	}
}
