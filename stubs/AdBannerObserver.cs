// Stand-in for the ad network's banner plug-in; ads are not rebuilt. It keeps what it is set up
// with and shows no ad.
public static class AdBannerObserver
{
    public static string publisherId, testDevice;
    public static float refreshRate;

    public static void Initialize(string publisherId, string testDevice, float refreshRate)
    {
        AdBannerObserver.publisherId = publisherId;
        AdBannerObserver.testDevice = testDevice;
        AdBannerObserver.refreshRate = refreshRate;
    }
}
