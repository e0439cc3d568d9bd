// Plain stand-ins for the two ad SDKs (IrfanAli, DorbeVan): each keeps the banner position it was
// asked to show, and clears it when hidden. Nothing is shown or fetched.

public static class IrfanAli
{
	public enum IrfanAdPostion { Bottom_Right, Bottom_Center }

	public static IrfanAdPostion? Banner;

	public static void ShowAddBanner (IrfanAdPostion position)
	{
		Banner = position;
	}

	public static void HideAddBanner ()
	{
		Banner = null;
	}
}

public static class DorbeVan
{
	public enum TeldetixAdPostion { Banner_Top, Bottom, BOTTOM, BOTTOMCENTER, BottomCenter, BottomLeft, BottomRight, TOPCENTER }

	public static TeldetixAdPostion? Banner;

	public static void ShowAddBanner (TeldetixAdPostion position)
	{
		Banner = position;
	}

	public static void HideAddBanner ()
	{
		Banner = null;
	}
}
