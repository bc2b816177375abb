/// <summary>
/// Anything but InActive pauses the level.
/// </summary>
public enum MenuState
{
	InActive,
	PauseMenu,
	GameWin,
	Tutorial
}
