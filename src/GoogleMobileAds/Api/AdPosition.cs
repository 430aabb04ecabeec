/*
 * Screen anchor choices for a banner view, with integer values fixed explicitly from 0 to 5.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positioning options for AdView controls.
    /// </summary>
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
