// Stand-in for the Chartboost ad SDK: where in the game an ad is asked for.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		public readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}
	}
}
