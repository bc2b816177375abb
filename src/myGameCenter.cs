/*
 * Connects a Unity component to a Game Center binding. On Start it takes its ID prefix from the
 * linked Tools object, subscribes to the leaderboard and achievement metadata load events, and, if
 * the service is available, authenticates the player and requests that metadata. Each posting or
 * showing method does nothing unless the service is available and the player is authenticated.
 * Board and achievement IDs are the prefix plus a number zero-padded to at least two digits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class myGameCenter : MonoBehaviour
{
	private List<GameCenterLeaderboard> leaderboards;
	private List<GameCenterAchievementMetadata> achievementMetadata;
	
	public Tools linkTools;
	
	public String idprefix = "z";
	
	// Use this for initialization
	void Start ()
	{
		// Replaces the "z" default, so linkTools must be assigned before Start runs.
		idprefix = linkTools.GameCenterIDPrefix;
		// Register for all the events we want to listen to.
		GameCenterManager.categoriesLoaded += (List<GameCenterLeaderboard> leaderboards) => {
			this.leaderboards = leaderboards;
		};
		GameCenterManager.achievementMetadataLoaded += (List<GameCenterAchievementMetadata> achievementMetadata) => {
			this.achievementMetadata = achievementMetadata;
		};
		
		// Called after the handlers are attached, so any load events raised by its requests find
		// them in place.
		InitializeGameCenter ();
	}
	
	public void InitializeGameCenter ()
	{
		if (GameCenterBinding.isGameCenterAvailable ()) {
			// First, we need to authenticate the local player
			GameCenterBinding.authenticateLocalPlayer ();
			GameCenterBinding.loadLeaderboardTitles ();
			GameCenterBinding.retrieveAchievementMetadata();
		}
	}
	
	public void PostScore (int score, int episodeIndex)
	{
		if (GameCenterBinding.isGameCenterAvailable () && GameCenterBinding.isPlayerAuthenticated ()) {
			// The episode index is zero-based: index 0 posts to prefix ".e01" and index 9 to
			// ".e10". The same score also goes to the combined ".eall" board.
			GameCenterBinding.reportScore (score, idprefix + ".e" + (episodeIndex+1).ToString("#00"));
			GameCenterBinding.reportScore (score, idprefix + ".eall");
		}
	}
	
	public void PostAchievement(int achievementindex)
	{
	     if (GameCenterBinding.isGameCenterAvailable () && GameCenterBinding.isPlayerAuthenticated ()) 
		{
				// The achievement is reported with progress 100; index 3 becomes ".a03".
				GameCenterBinding.reportAchievement(idprefix + ".a" + achievementindex.ToString("#00"),100f);
		}
	}
	
	public void ShowLeaderboard ()
	{
		if (GameCenterBinding.isGameCenterAvailable () && GameCenterBinding.isPlayerAuthenticated ()) 
		{
			GameCenterBinding.showLeaderboardWithTimeScope (GameCenterLeaderboardTimeScope.AllTime);
		}
	}
	public void ShowLevelLeaderboard(int levelIndex)
	{
		if (GameCenterBinding.isGameCenterAvailable () && GameCenterBinding.isPlayerAuthenticated ()) 
		{
			// Each block of 25 levels maps to one episode board, so level 30 opens ".e02".
			// Negative levels and levels of 100 or more open the all-time view without naming a
			// board.
			if(levelIndex>=0 && levelIndex<25)
				GameCenterBinding.showLeaderboardWithTimeScopeAndLeaderboard (GameCenterLeaderboardTimeScope.AllTime, idprefix + ".e01");
			else if(levelIndex>=25 && levelIndex<50)
				GameCenterBinding.showLeaderboardWithTimeScopeAndLeaderboard (GameCenterLeaderboardTimeScope.AllTime, idprefix + ".e02");
			else if(levelIndex>=50 && levelIndex<75)
				GameCenterBinding.showLeaderboardWithTimeScopeAndLeaderboard (GameCenterLeaderboardTimeScope.AllTime, idprefix + ".e03");
			else if(levelIndex>=75 && levelIndex<100)
				GameCenterBinding.showLeaderboardWithTimeScopeAndLeaderboard (GameCenterLeaderboardTimeScope.AllTime, idprefix + ".e04");
			else
				GameCenterBinding.showLeaderboardWithTimeScope (GameCenterLeaderboardTimeScope.AllTime);
			

		}
	}
	public void ShowAchievementLeaderboard ()
	{
		if (GameCenterBinding.isGameCenterAvailable () && GameCenterBinding.isPlayerAuthenticated ()) 
			GameCenterBinding.showAchievements();
	}
}
