/*
 * Enums sent to the Android side as integers, so their numbering must stay in step with it.
 */
namespace QuasaVia
{
	public enum AdNetwork
	{
		AdRandom
	}

	public enum BannerPosition
	{
		None
	}

	public enum BannerAdType
	{
		Banner
	}
}
