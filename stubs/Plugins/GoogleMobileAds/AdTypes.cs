// Stands in for the Google Mobile Ads plug-in's AdSize and AdRequest, which src/ names and nothing calls.
namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
