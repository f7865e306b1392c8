/// <summary>
/// Screen edge for a banner; Top is 0 and Bottom is 1.
/// </summary>
public enum BannerPosition
{
    Top = 0,
    Bottom
};
