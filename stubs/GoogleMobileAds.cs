// Stand-in for the Google Mobile Ads types that src/GoogleMobileAds names: empty, as nothing here
// calls a member of them and no ad service is reached.
namespace GoogleMobileAds.Api {
	public class AdSize { }

	public class AdRequest { }
}
