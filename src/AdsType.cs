/// <summary>
/// The ad service the FPS counter's ad plane shows.
/// </summary>
public enum AdsType
{
	adwhirl,
	iad
}
