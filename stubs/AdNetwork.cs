// Ad network stand-in: a plain replacement for the ad SDK. It shows no ads; it only records that
// the banner was hidden.
public class AdNetwork
{
	public static bool bannerHidden;

	public static void hideBanner()
	{
		bannerHidden = true;
	}
}
