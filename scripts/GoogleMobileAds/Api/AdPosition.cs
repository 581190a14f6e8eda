/*
 * Screen edges an ad can be placed at: Top is 0, Bottom 1.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom,
    }
}
