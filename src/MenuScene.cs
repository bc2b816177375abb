/// <summary>
/// The menu kind each scene's InGameMenu is built for.
/// </summary>
public enum MenuScene
{
	InGame,
	MainMenu,
	LevelSelect,
	EpisodeSelect,
	Achievements,
	OFF
}
