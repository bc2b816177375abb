/// <summary>
/// None means no clip is running, so Logic takes the next move.
/// </summary>
public enum HeroAnimation
{
	None,
	Stand2Flat,
	Flat2Stand,
	Stand2StandRight,
	Stand2StandLeft,
	Flat2XRotated,
	XRotated2Flat,
	XRotated2XRotatedUp,
	XRotated2XRotatedDown,
	Flat2StandDown,
	Stand2FlatUp,
	XRotated2FlatRight,
	XRotated2FlatLeft,
	TeleportFlat,
	TeleportStand,
	TeleportXRotated,
	TeleportFlatOut,
	TeleportStandOut,
	TeleportXRotatedOut,
	GameOverFlat,
	GameOverStand,
	GameOverXRotated,
	InGameStand,
	InGameXRotated,
	LevelWinStand,
	LevelWinXRotated
}
