// Stand-in for the Game Center plug-in (a sign-in and leaderboard service that can't be had here):
// available only where Application.platform is IPhonePlayer; it keeps the best score per board and
// the best percent per achievement, and prints what the service would show.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GameCenterLeaderboardTimeScope
{
	Today,
	Week,
	AllTime
}

public class GameCenterLeaderboard
{
	public string leaderboardId;
	public string title;
}

public class GameCenterAchievementMetadata
{
	public string identifier;
	public string title;
}

public static class GameCenterManager
{
	public static event Action<List<GameCenterLeaderboard>> categoriesLoaded;
	public static event Action<List<GameCenterAchievementMetadata>> achievementMetadataLoaded;

	internal static void Reset()
	{
		categoriesLoaded = null;
		achievementMetadataLoaded = null;
	}

	internal static void RaiseCategories(List<GameCenterLeaderboard> boards) { if (categoriesLoaded != null) categoriesLoaded(boards); }

	internal static void RaiseAchievements(List<GameCenterAchievementMetadata> list) { if (achievementMetadataLoaded != null) achievementMetadataLoaded(list); }
}

public static class GameCenterBinding
{
	static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
	static readonly SortedDictionary<string, float> achievements = new SortedDictionary<string, float>();
	static bool authenticated;

	internal static void Reset()
	{
		scores.Clear();
		achievements.Clear();
		authenticated = false;
		GameCenterManager.Reset();
	}

	static void Print(string line) { Host.Print("GameCenter: " + line); }

	public static bool isGameCenterAvailable() { return Application.platform == RuntimePlatform.IPhonePlayer; }

	public static void authenticateLocalPlayer()
	{
		authenticated = isGameCenterAvailable();
		Print(authenticated ? "player signed in" : "not available");
	}

	public static bool isPlayerAuthenticated() { return authenticated; }

	public static void reportScore(long score, string leaderboardId)
	{
		if (!scores.TryGetValue(leaderboardId, out long best) || score > best) scores[leaderboardId] = score;
		Print("score " + score + " to " + leaderboardId);
	}

	public static void reportAchievement(string achievementId, float percentComplete)
	{
		if (!achievements.TryGetValue(achievementId, out float best) || percentComplete > best) achievements[achievementId] = percentComplete;
		Print("achievement " + achievementId + " " + percentComplete + "%");
	}

	public static void loadLeaderboardTitles()
	{
		// Only boards that have been given a score are listed, and each title equals its id,
		// unlike Game Center, which returns the configured leaderboards. The event also fires
		// before this method returns.
		List<GameCenterLeaderboard> boards = new List<GameCenterLeaderboard>();
		foreach (string id in scores.Keys) boards.Add(new GameCenterLeaderboard { leaderboardId = id, title = id });
		GameCenterManager.RaiseCategories(boards);
	}

	public static void retrieveAchievementMetadata()
	{
		List<GameCenterAchievementMetadata> list = new List<GameCenterAchievementMetadata>();
		// Only achievements already reported are listed, with their id as the title, unlike Game
		// Center, which returns the metadata of every configured achievement.
		foreach (string id in achievements.Keys) list.Add(new GameCenterAchievementMetadata { identifier = id, title = id });
		GameCenterManager.RaiseAchievements(list);
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope)
	{
		List<string> rows = new List<string>();
		foreach (KeyValuePair<string, long> pair in scores) rows.Add(pair.Key + " " + pair.Value);
		Print("leaderboards (" + timeScope + "): " + string.Join(", ", rows));
	}

	public static void showLeaderboardWithTimeScopeAndLeaderboard(GameCenterLeaderboardTimeScope timeScope, string leaderboardId)
	{
		scores.TryGetValue(leaderboardId, out long best);
		Print("leaderboard " + leaderboardId + " (" + timeScope + "): " + best);
	}

	public static void showAchievements()
	{
		Print("achievements: " + string.Join(", ", achievements.Keys));
	}
}
