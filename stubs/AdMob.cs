// Stand-in for the AdMob ad service, which is not rebuilt here: no ads are shown, so stopping them
// does nothing.
public class AdMob
{
	public static void StopAdMob()
	{
	}
}
