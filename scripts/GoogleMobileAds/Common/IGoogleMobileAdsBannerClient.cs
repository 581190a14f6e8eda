using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface to a client that can communicate with a BannerView. 
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a Banner view and adds it to the Google mobile ads system
        /// </summary>
        /// <param id="adUnitId">Ad unit identifier.</param>
        /// <param id="adSize">Ad size.</param>
        /// <param id="position">Position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads the ad
        /// </summary>
        /// <param id="request">request</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view
        /// </summary>
        void DestroyBannerView();
    }
}
