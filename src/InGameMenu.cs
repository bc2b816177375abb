/*
 * Runs the menu screens through methods that tk2d buttons call by name, mostly the GoTo handlers,
 * which switch scenes, toggle audio and show or hide groups of widgets. Awake finds or spawns the
 * object named Tools, so later handlers can reach saveload and audio through linkTools. In the
 * in-game inactive state, each GUI pass copies level, steps, score and collected stars from
 * linkLogic into text meshes and star sprites. menuScene and menuState decide what a handler does;
 * for example, closing a tutorial outside the main menu opens the pause menu. A tutorial page is a
 * spawned sprite whose own button sends the next message back to this object.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
	public MenuState menuState;
	public MenuScene menuScene;
	public GUISkin gameGUIskin;
	public Logic linkLogic;
	public Tools linkTools;
	public LogicLevelSelect linkLogicLevelSelect;
	public GameObject ToolsPrefab;
	public bool one;
	public GameObject FullVersionBannerPrefab;
	public GameObject Tutorials;
	public int currentTutorial;
	public int lastTutorial;
	public tk2dTextMesh gLevelNum;
	public tk2dTextMesh gStepsNum;
	public tk2dTextMesh gScoreNum;
	public tk2dButton gbutton0;
	public tk2dButton gbutton1;
	public tk2dButton gbutton2;
	public tk2dButton gbutton3;
	public tk2dButton gbutton4;
	public tk2dButton gbutton5;
	public tk2dButton gbutton6;
	public tk2dSprite star01;
	public tk2dSprite star02;
	public tk2dSprite star03;
	public tk2dSprite star04;
	public tk2dSprite star05;
	public GameObject mmAllButtons;
	public tk2dSprite tutorialSprite;
	public tk2dButton buttonOfSprite;
	public GameObject createdmenu;
	
	/// <summary>
	/// Reuses any object already named Tools and applies its saved music level to its audio volume.
	/// Otherwise it spawns one from ToolsPrefab and renames it Tools, so later Find calls locate
	/// it.
	/// </summary>
	void Awake()
	{
		if(GameObject.Find("Tools") != null)
		{
			linkTools = GameObject.Find("Tools").GetComponent<Tools>();
			linkTools.audio.volume = linkTools.saveload.musicLevel;
		}
		else
		{
			GameObject obj = (GameObject)Instantiate(ToolsPrefab,Vector3.zero,Quaternion.identity);
			obj.name = "Tools";
			linkTools = obj.GetComponent<Tools>();
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, so the HUD text and stars are rewritten that often
	/// while in game and inactive. The other scene and state cases do nothing here.
	/// </summary>
	void OnGUI()
	{
		switch(menuScene)
		{	
		case MenuScene.InGame:	
			switch(menuState)
			{
			case MenuState.InActive:
				
				// currentLevel is zero-based, so index 0 is shown as LEVEL 1.
				gLevelNum.text = "LEVEL " + (linkLogic.currentLevel + 1).ToString();
				// The tk2d text mesh only shows new text after Commit, so each text change is
				// followed by one.
				gLevelNum.Commit();				
				gStepsNum.text = "STEPS " + linkLogic.steps.ToString();
				gStepsNum.Commit();
				gScoreNum.text = "SCORE " + linkLogic.levelScore.ToString();
				gScoreNum.Commit();
				// Regular and special stars are summed and lit from the left. A total of 3 lights
				// star01 to star03 and sets star04 and star05 to StarOff. A total outside 1 to 5,
				// including 0 or more than 5, turns all five off.
				switch(linkLogic.GetCollectedStars()+linkLogic.GetCollectedSpecialStars())
				{	
				case 5:					
					star01.spriteId = star01.GetSpriteIdByName("Star");
					star02.spriteId = star02.GetSpriteIdByName("Star");
					star03.spriteId = star03.GetSpriteIdByName("Star");
					star04.spriteId = star04.GetSpriteIdByName("Star");
					star05.spriteId = star05.GetSpriteIdByName("Star");
					break;
				case 4:
					star01.spriteId = star01.GetSpriteIdByName("Star");
					star02.spriteId = star02.GetSpriteIdByName("Star");
					star03.spriteId = star03.GetSpriteIdByName("Star");
					star04.spriteId = star04.GetSpriteIdByName("Star");
					star05.spriteId = star05.GetSpriteIdByName("StarOff");
					break;
				case 3:
					star01.spriteId = star01.GetSpriteIdByName("Star");
					star02.spriteId = star02.GetSpriteIdByName("Star");
					star03.spriteId = star03.GetSpriteIdByName("Star");
					star04.spriteId = star04.GetSpriteIdByName("StarOff");
					star05.spriteId = star05.GetSpriteIdByName("StarOff");
					break;
				case 2:
					star01.spriteId = star01.GetSpriteIdByName("Star");
					star02.spriteId = star02.GetSpriteIdByName("Star");
					star03.spriteId = star03.GetSpriteIdByName("StarOff");
					star04.spriteId = star04.GetSpriteIdByName("StarOff");
					star05.spriteId = star05.GetSpriteIdByName("StarOff");
					break;
				case 1:
					star01.spriteId = star01.GetSpriteIdByName("Star");
					star02.spriteId = star02.GetSpriteIdByName("StarOff");
					star03.spriteId = star03.GetSpriteIdByName("StarOff");
					star04.spriteId = star04.GetSpriteIdByName("StarOff");
					star05.spriteId = star05.GetSpriteIdByName("StarOff");
					break;
				default:
					star01.spriteId = star01.GetSpriteIdByName("StarOff");
					star02.spriteId = star02.GetSpriteIdByName("StarOff");
					star03.spriteId = star03.GetSpriteIdByName("StarOff");
					star04.spriteId = star04.GetSpriteIdByName("StarOff");
					star05.spriteId = star05.GetSpriteIdByName("StarOff");
					break;	
				}						
				break;
			case MenuState.PauseMenu:
				
				break;

			case MenuState.GameWin:

				break;
			case MenuState.Tutorial:

				break;
			}
			break;
		
		case MenuScene.MainMenu:
			switch(menuState)
			{
			case MenuState.InActive:	
                break;
			case MenuState.Tutorial:
                break;
			}
			break;	

		case MenuScene.LevelSelect:  

			break;
		
		case MenuScene.EpisodeSelect:

			
			break;
		case MenuScene.Achievements:
			break;
		}
		
	}

	/// <summary>
	/// The tutorial sprite's button calls this. It steps through pages at indexes 0 to 4, and from
	/// index 4 it resets currentTutorial to 0 and closes the tutorial instead. Sprite names are
	/// one-based and padded to two digits, so index 1 shows Tutorial_02.
	/// </summary>
	void GoToNextTutorial()
	{
		if(currentTutorial < 4)
		{
			currentTutorial++;	
			tutorialSprite.spriteId = tutorialSprite.GetSpriteIdByName("Tutorial_"+(currentTutorial+1).ToString("#00"));
		}
		else
		{ 
			currentTutorial=0;
			GoToCloseTutorial();		
		}	
	
	}
	
	/// <summary>
	/// Hides the menu buttons and spawns the tutorial at z -8, starting from the current page, with
	/// its button wired to GoToNextTutorial. tutorialSprite keeps the instance so the close methods
	/// can destroy it.
	/// </summary>
	void GoToOpenTutorial()
	{
		mmAllButtons.SetActiveRecursively(false);
		menuState = MenuState.Tutorial;	
		GameObject tutorial = (GameObject)Instantiate(Tutorials, new Vector3(0.0f,0.0f,-8.0f), Quaternion.identity);
		tutorialSprite = tutorial.GetComponent<tk2dSprite>();
		buttonOfSprite = tutorial.GetComponent<tk2dButton>();
		buttonOfSprite.targetObject = gameObject;
		buttonOfSprite.messageName = "GoToNextTutorial";
		tutorialSprite.spriteId = tutorialSprite.GetSpriteIdByName("Tutorial_"+(currentTutorial+1).ToString("#00"));
	}
	
	/// <summary>
	/// Works like GoToOpenTutorial but shows only the current page, because the button sends
	/// GoToCloseOneTutorial and one tap closes it.
	/// </summary>
	void GoToOpenOneTutorial()
	{
		mmAllButtons.SetActiveRecursively(false);
		menuState = MenuState.Tutorial;	
		GameObject tutorial = (GameObject)Instantiate(Tutorials, new Vector3(0.0f,0.0f,-8.0f), Quaternion.identity);
		tutorialSprite = tutorial.GetComponent<tk2dSprite>();
		buttonOfSprite = tutorial.GetComponent<tk2dButton>();
		buttonOfSprite.targetObject = gameObject;
		buttonOfSprite.messageName = "GoToCloseOneTutorial";
		tutorialSprite.spriteId = tutorialSprite.GetSpriteIdByName("Tutorial_"+(currentTutorial+1).ToString("#00"));
	}
	
	/// <summary>
	/// GoToClosePauseMenu restores the HUD widgets after the tutorial instance is destroyed and the
	/// buttons return.
	/// </summary>
	void GoToCloseOneTutorial()
	{
		Destroy(tutorialSprite.gameObject);
		mmAllButtons.SetActiveRecursively(true);
		menuState = MenuState.InActive;
		GoToClosePauseMenu();
	}
	
	/// <summary>
	/// Destroys the page opened by GoToOpenTutorial. In the main menu only the buttons come back
	/// and the state is set to InActive; in any other scene control passes to the pause menu.
	/// </summary>
	void GoToCloseTutorial()
	{
		Destroy(tutorialSprite.gameObject);
		if(menuScene == MenuScene.MainMenu)
		{
			mmAllButtons.SetActiveRecursively(true);
			menuState = MenuState.InActive;		
		}
		else
		{
			mmAllButtons.SetActiveRecursively(true);
			GoToPauseMenu();
		}
	}	
	
	/// <summary>
	/// From episode select it always loads MainMenu. From level select it does so only when
	/// linkTools.LiteVersion is set; otherwise it calls DeactivateEpisode and stays in the scene.
	/// Other scenes ignore this. menuScene is set to OFF before each load.
	/// </summary>
	void GoToLevelSelectBack()
	{
		switch(menuScene)
		{
		case MenuScene.EpisodeSelect:		
			menuScene = MenuScene.OFF;
			Application.LoadLevel("MainMenu");
			break;	
		case MenuScene.LevelSelect:	
			if(linkTools.LiteVersion)
			{
				menuScene = MenuScene.OFF;
				Application.LoadLevel("MainMenu");
			}
			else
			{
				linkLogicLevelSelect.DeactivateEpisode();				
			}
			break;
		}
	}

	void GoToShowGameCenterAchiemevents()
	{
		linkTools.saveload.linkMyGameCenter.ShowAchievementLeaderboard();
	}

	void GoToShowGameCenterLeaderboards()
	{
		linkTools.saveload.linkMyGameCenter.ShowLeaderboard();
	}

	/// <summary>
	/// Only a music level of exactly 0 counts as off, so any nonzero level is switched off and 0 is
	/// switched on.
	/// </summary>
	void GoTurnOnOffMusic()
	{
		if(linkTools.saveload.musicLevel == 0.0f)
		{
			linkTools.SetMusicOn();
		}
		else
		{
			linkTools.SetMusicOff();			
		}
	}	
	
	/// <summary>
	/// Uses the same rule as music: a sound level of 0 turns sound on and any other value turns it
	/// off.
	/// </summary>
	void GoTurnOnOffSound()
	{
		if(linkTools.saveload.soundLevel == 0.0f)
		{
			linkTools.SetSoundOn();
		}
		else
		{						
			linkTools.SetSoundOff();
		}
	}
	
	void GoToMainMenu()
	{	
		Application.LoadLevel("MainMenu");
	}	
	
	/// <summary>
	/// Saves the last opened level as the level to load before the Play scene starts.
	/// </summary>
	void GoToPlayLastLevel()
	{
		linkTools.saveload.SetLevelToLoad(linkTools.saveload.GetLastOpenedLevel());
		Application.LoadLevel("Play");
	}	
	
	void GoToLevelSelect()
	{	
		Application.LoadLevel("LevelSelect");		
	}
	
	/// <summary>
	/// Swaps the HUD for the pause menu: gbutton0, the texts and the stars are hidden, and gbutton1
	/// to gbutton6 are shown. GoToClosePauseMenu sets each widget to the opposite value, so a
	/// change to one list must be mirrored in the other.
	/// </summary>
	void GoToPauseMenu()
	{
		menuState = MenuState.PauseMenu;
		gbutton0.gameObject.active=false;
		gbutton1.gameObject.active=true;
		gbutton2.gameObject.active=true;
		gbutton3.gameObject.active=true;
		gbutton4.gameObject.active=true;
		gbutton5.gameObject.active=true;
		gbutton6.gameObject.active=true;
		gLevelNum.gameObject.active=false;
		gStepsNum.gameObject.active=false;
		gScoreNum.gameObject.active=false;
		star01.gameObject.active=false;
		star02.gameObject.active=false;
		star03.gameObject.active=false;
		star04.gameObject.active=false;
		star05.gameObject.active=false;
	}
	
	/// <summary>
	/// Public, and the shared way back to the HUD for the tutorial-close and restart paths.
	/// </summary>
	public void GoToClosePauseMenu()
	{
		menuState = MenuState.InActive;
		gbutton0.gameObject.active=true;
		gbutton1.gameObject.active=false;
		gbutton2.gameObject.active=false;
		gbutton3.gameObject.active=false;
		gbutton4.gameObject.active=false;
		gbutton5.gameObject.active=false;
		gbutton6.gameObject.active=false;
		gLevelNum.gameObject.active=true;
		gStepsNum.gameObject.active=true;
		gScoreNum.gameObject.active=true;
		star01.gameObject.active=true;
		star02.gameObject.active=true;
		star03.gameObject.active=true;
		star04.gameObject.active=true;
		star05.gameObject.active=true;
	}
	
	/// <summary>
	/// Restarts without reloading the scene. It removes whatever createdmenu holds, such as the
	/// banner from CreateBanner, calls RestartLevel, makes createdHero render again and restores
	/// the HUD. HardRestartLevel reloads the Play scene instead.
	/// </summary>
	void GoToRestartLevel()
	{
		menuState = MenuState.InActive;
		if(createdmenu != null)
		{
			Destroy(createdmenu);
		}
		linkLogic.RestartLevel();	
		linkTools.OnOffRender(linkLogic.createdHero,true);
		GoToClosePauseMenu();
	}
	
	void HardRestartLevel()
	{		
		Application.LoadLevel("Play");
	}

	void GoToAchiemeventMenu()
	{
		menuScene = MenuScene.OFF;
		Application.LoadLevel("AchievementMenu");
	}
	
	/// <summary>
	/// Passes the zero-based currentLevel as the leaderboard index.
	/// </summary>
	void GoToInGameGameCenterTable()
	{
		linkTools.saveload.linkMyGameCenter.ShowLevelLeaderboard(linkLogic.currentLevel);
	}
	
	
	/// <summary>
	/// Removes the object that CreateBanner stored in createdmenu.
	/// </summary>
	void GoToCloseBuyMenu()
	{
		Destroy(createdmenu);
	}
	
	/// <summary>
	/// Opens linkTools.httpToFullVersion, then removes the banner.
	/// </summary>
	void GoToBuyGame()
	{
		Application.OpenURL(linkTools.httpToFullVersion);
		GoToCloseBuyMenu();
	}
	
	void GoToQuitGame()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Levels 24, 49, 74 and 99 (zero-based) store 0, 1, 2 or 3 under ecnum and load EpisodeEnd.
	/// Any other level advances in place: for example, 10 becomes 11, is saved as the level to load
	/// and is loaded through linkLogic.
	/// </summary>
	void GoToNextLevel()
	{
		if(linkLogic.currentLevel==24)
		{
			PlayerPrefs.SetInt("ecnum",0);
			Application.LoadLevel("EpisodeEnd");
		}
		else if(linkLogic.currentLevel==49)
		{
			PlayerPrefs.SetInt("ecnum",1);
			Application.LoadLevel("EpisodeEnd");
		}
		else if(linkLogic.currentLevel==74)
		{
			PlayerPrefs.SetInt("ecnum",2);
			Application.LoadLevel("EpisodeEnd");
		}
		else if(linkLogic.currentLevel==99)
		{
			PlayerPrefs.SetInt("ecnum",3);
			Application.LoadLevel("EpisodeEnd");
		}
		else
		{
			linkLogic.currentLevel++;
			linkTools.saveload.SetLevelToLoad(linkLogic.currentLevel);
			linkLogic.LoadLevel();
		}
		// Runs after every branch, including the ones that start a scene load.
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Spawns the full-version banner at a fixed position and points every child button at this
	/// object, so their messages reach this object's methods.
	/// </summary>
	public void CreateBanner()
	{
		createdmenu = (GameObject)Instantiate(FullVersionBannerPrefab, new Vector3(-0.6f,-0.5f, -3.0f), Quaternion.identity);
		tk2dButton[] btn = createdmenu.GetComponentsInChildren<tk2dButton>();
		foreach(tk2dButton childBtn in btn)
		{
			childBtn.targetObject = gameObject;
		}
	}
}
