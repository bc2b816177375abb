/// <summary>
/// Stand covers (x, y) and (x, y+1), Flat the square (x-1..x, y..y+1), XRotated (x-1, y) and (x, y).
/// </summary>
public enum HeroStand
{
	Stand,
	Flat,
	XRotated
}
