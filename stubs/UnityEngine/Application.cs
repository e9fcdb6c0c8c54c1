// Stand-in for Unity's engine: scene loading, links and the network state.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The named scene replaces the running one at the end of this frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.nextScene = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}
}
