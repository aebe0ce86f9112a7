/*
 * Screen anchor for an ad view, from Top = 0 through Center = 6.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Top = 0,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
