/// <summary>
/// The sound kinds for the level's sound effects.
/// </summary>
public enum SoundType
{
	Star,
	Walk,
	Boom,
	BlueButton,
	GreenButton,
	YellowButton,
	CandyUp,
	BlowGum
}
