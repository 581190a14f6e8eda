// Stand-in for the Google Mobile Ads plugin's AdSize and AdRequest (GoogleMobileAds.Api), which the
// banner-client interface names; nothing calls them.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}
