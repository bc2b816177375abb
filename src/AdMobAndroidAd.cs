/// <summary>
/// Names five ad size choices with explicit integer values 0 through 4.
/// </summary>
public enum AdMobAndroidAd
{
    phone320x50 = 0,
    tablet300x250 = 1,
    tablet468x60 = 2,
    tablet728x90 = 3,
    smartBanner = 4,
}
