/// <summary>
/// None is the starting value before the first check; Unknown is a ratio that matches no class.
/// </summary>
public enum TypeAspectRatio
{
	None,
	Unknown,
	ASPECT_5x4,
	ASPECT_4x3,
	ASPECT_3x2,
	ASPECT_16x10,
	ASPECT_16x9
}
