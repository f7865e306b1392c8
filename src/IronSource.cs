/*
 * Banner size and position codes for ironSource, with values set explicitly from 1.
 */
using UnityEngine;

public enum IronSourceBannerSize
{
        BANNER = 1,
        LARGE_BANNER = 2,
        RECTANGLE_BANNER = 3,
        [System.Obsolete]
	TABLET_BANNER = 4,
        SMART_BANNER = 5
}


public enum IronSourceBannerPosition
{
        TOP = 1,
        BOTTOM = 2
}
