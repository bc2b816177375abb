/*
 * Builds the level-select screen: a five-by-five grid of level buttons and a horizontal strip of
 * episode cards, and switches between the two. Start creates both sets once. It fills each card
 * with score and star totals from the save system and removes lock overlays whose unlock condition
 * is met. While ChooseEpisodes is true, Update steps selectedEpisode with left or right input,
 * slides the strip and moves the clickable button to the card now in view. ActivateEpisode reuses
 * the same 25 level objects for the chosen episode, DeactivateEpisode returns to the card strip,
 * and OpenLevel stores the absolute level index and loads the Play scene.
 */
using UnityEngine;

public class LogicLevelSelect : MonoBehaviour {
	public Tools linkTools;
	public BackgroundWallpaper backgroundwallpapers;
	
	GameObject[] createdEpisodes;
	GameObject[] createdLevels;
	public  tk2dTextMesh curEpisode;
	
	public  InGameMenu linkMenu;
	public bool ChooseEpisodes=true;
	
	public Transform levelPosition;
	public GameObject oneLevelElement;
	
	void Start () {
		linkTools = GameObject.Find("Tools").GetComponent<Tools>();
		
		
		// Every episode spans 25 consecutive absolute levels, so these 25 objects are created once
		// and refilled by ActivateEpisode for whichever episode is chosen.
		createdLevels = new GameObject[25];
		for(int i=0; i<createdLevels.Length; i++)
		{
			createdLevels[i] = Instantiate(oneLevelElement,
					levelPosition.position,Quaternion.identity) as GameObject;
			// Column offset: i%5 runs 0..4 and subtracting 2 centres it, giving -0.8, -0.4, 0, 0.4
			// and 0.8 along right; for i=7 the column is 2, so the offset is 0.
			createdLevels[i].transform.position+= createdLevels[i].transform.right*((i%5-2)*0.4f);
			// Row offset: i/5 runs 0..4, so (i/5-1)*-0.3 puts row 0 at +0.3 and row 4 at -0.9; for
			// i=7 the row is 1, so the offset is 0.
			createdLevels[i].transform.position+= createdLevels[i].transform.up*((i/5-1)*-0.3f);
			
			
			// The "#00" format pads to two digits, so i=3 becomes Level03.
			createdLevels[i].name = "Level"+i.ToString("#00");
			createdLevels[i].transform.parent = levelPosition;
			foreach(tk2dTextMesh levelNumber in createdLevels[i].GetComponentsInChildren<tk2dTextMesh>())
			{
				// The label shows the 1-based number while the button parameter keeps the 0-based
				// index.
				levelNumber.text  = (i+1).ToString();
				levelNumber.Commit();
			}
			
			tk2dButton levelButton = createdLevels[i].GetComponent<tk2dButton>();
			levelButton.targetObject = gameObject;
			levelButton.messageName  = "OpenLevel";
			levelButton.messageParam  = i.ToString();//СТРОКУ БЛИН!!! В КАЖДОМ ЭЛЕМЕНТЕ
		}
		
		
		//EPISODE ======================
		 
		createdEpisodes = new GameObject[episodeTextures.Length];
		// One card is made per entry in episodeTextures, so that inspector array sets how many
		// episodes exist.
		for(int i=0; i<episodeTextures.Length; i++)
		{
			createdEpisodes[i] = Instantiate(oneEpisodeElement,
				episodePosition.position,Quaternion.identity) as GameObject;
			
			
			tk2dTextMesh countText = createdEpisodes[i].transform.Find("ScoreCount").GetComponent<tk2dTextMesh>();
			countText.text = linkTools.saveload.LoadQuickScoreCountInEpisode(i).ToString();
			countText.Commit();
			countText = createdEpisodes[i].transform.Find("StarsCount").GetComponent<tk2dTextMesh>();
			countText.text = linkTools.saveload.GetCountAllStarsInEpisode(i).ToString();
			countText.Commit();
			
			
			tk2dButton episodeButton = createdEpisodes[i].GetComponent<tk2dButton>();
			episodeButton.targetObject = gameObject;
			episodeButton.messageName  = "ActivateEpisode";
			// Only the first card starts clickable; Update enables a neighbour as it scrolls into
			// view, but only if its Lock child is gone.
			if(i!=0){episodeButton.enabled = false;}//выключаем кнопку	

			// A card's Lock child marks it as unavailable. Episode 1 unlocks once level 24, the
			// last of episode 0, has any stars, and episode 2 once level 49 has any. Case 3 and
			// any higher index keep both Lock and Soon.
			switch (i)
			{
				case 0:
					Destroy(createdEpisodes[i].transform.Find("Lock").gameObject);
					Destroy(createdEpisodes[i].transform.Find("Soon").gameObject);
					break;
				case 1:
					Destroy(createdEpisodes[i].transform.Find("Soon").gameObject);
					if(linkTools.saveload.LoadQuickStarsCount(24)>0)
					{Destroy(createdEpisodes[i].transform.Find("Lock").gameObject);}
					break;
				case 2:
					Destroy(createdEpisodes[i].transform.Find("Soon").gameObject);
					if(linkTools.saveload.LoadQuickStarsCount(49)>0)
						{Destroy(createdEpisodes[i].transform.Find("Lock").gameObject);}
					break;
				case 3:
					break;
			}
			
			
			// Cards sit 1.4 units apart, matching the 1.4*selectedEpisode offset Update uses when
			// sliding the strip.
			createdEpisodes[i].transform.position+= createdLevels[i].transform.right*(i*1.4f) ;
			
			createdEpisodes[i].name = "EPISODE"+i.ToString("#00");
			createdEpisodes[i].transform.parent = episodePosition;
			
			createdEpisodes[i].GetComponentInChildren<Renderer>().material.mainTexture = episodeTextures[i];
		}
		selectedEpisode = 0;
		
		curEpisode.text = "EPISODE: "+(selectedEpisode+1);
		curEpisode.Commit();
		episodePosition.gameObject.SetActiveRecursively(true);
		
		//LEVEL=========================
	
		levelPosition.gameObject.SetActiveRecursively(false); 
		
		if(linkTools.LiteVersion)
		{
			selectedEpisode= 0;
			ActivateEpisode();
			// The lite build skips the episode picker. The banner appears once level 24 has any
			// stars, unless GardeVo is set.
			if(linkTools.saveload.Load(24).Sum()>0 && !linkTools.GardeVo)
			{
				linkMenu.CreateBanner();
			}
		}

		
	}
	
	public Texture[] episodeTextures;
	public Texture[] levelTextures;
	public Transform episodePosition;
	public GameObject oneEpisodeElement;
	public int selectedEpisode;
	void Update () {
		
		
		//листание эпизодов
		if(ChooseEpisodes)
		{ 
			// Left input advances to the next card (higher index) and right input goes back. Each
			// move disables the current card's button before possibly enabling the neighbour's.
			if(linkTools.input.left)
			{
				//причина следующего условия в том, что у последнего эпизода не будет следующего эпизода, для выбора
				if(selectedEpisode< createdEpisodes.Length-1)
				{
					createdEpisodes[selectedEpisode].GetComponent<tk2dButton>().enabled = false;
					if(createdEpisodes[selectedEpisode+1].transform.Find("Lock") == null)
						{createdEpisodes[selectedEpisode+1].GetComponent<tk2dButton>().enabled = true;}
					selectedEpisode++;
					// The target x is -1.4 times the selected index, so selecting episode 2 slides
					// the strip to x = -2.8 over one second.
					iTween.MoveTo(episodePosition.gameObject,Vector3.zero-new Vector3(1.4f*selectedEpisode,0,0),1f);
					curEpisode.text = "EPISODE "+(selectedEpisode+1);
					curEpisode.Commit();
					// The background is rebuilt for the newly selected episode.
					backgroundwallpapers.BuildWallpaper(TypeBuildWallpaper.RandomizeSprite,selectedEpisode,0);
				}
				
			}
			else if(linkTools.input.right)
			{
				
				if(selectedEpisode>0)
				{
					createdEpisodes[selectedEpisode].GetComponent<tk2dButton>().enabled = false;
					
					if(createdEpisodes[selectedEpisode-1].transform.Find("Lock") == null)
					{createdEpisodes[selectedEpisode-1].GetComponent<tk2dButton>().enabled = true;}
					
					selectedEpisode--;
					iTween.MoveTo(episodePosition.gameObject,Vector3.zero-new Vector3(1.4f*selectedEpisode,0,0),1f);
					
					curEpisode.text = "EPISODE "+(selectedEpisode+1);
					curEpisode.Commit();
					backgroundwallpapers.BuildWallpaper(TypeBuildWallpaper.RandomizeSprite,selectedEpisode,0);
				}
				
			}
		}
			
	}
	
	/// <summary>
	/// Switches from the card strip to the level grid for selectedEpisode. It is reached either
	/// through the episode button's message or directly from Start in the lite build.
	/// </summary>
	void ActivateEpisode()
	{
		
		levelPosition.gameObject.SetActiveRecursively(true); 
		
		linkMenu.menuScene = MenuScene.LevelSelect;
		ChooseEpisodes=false;
		
		curEpisode.text = "EPISODE "+(selectedEpisode+1);
		curEpisode.Commit();
		linkTools.OnOffRender(curEpisode.gameObject,true);
		
		for(int i=0; i<createdLevels.Length; i++)
		{//отсюда уровни активируем
			linkTools.OnOffRender(createdLevels[i],true);
			 // levelTextures is indexed by episode, so it needs an entry for every episode that
			 // can be activated.
			 createdLevels[i].transform.FindChild("GUM").renderer.material.mainTexture = levelTextures[selectedEpisode];
			//работа со звездочками
			createdLevels[i].GetComponent<Level5Stars>().SetStars(linkTools.saveload.Load(selectedEpisode*25+i).Sum());
			// A level is playable if it is the very first level or the previous absolute level has
			// any stars. For episode 1 with i=0, the absolute level is 25, so level 24 from
			// episode 0 decides it.
			if((i==0 && selectedEpisode==0) ||
				(selectedEpisode*25+i-1 >=0 && linkTools.saveload.LoadQuickStarsCount(selectedEpisode*25+i-1)>0))
			{
				// Unlocked levels hide the lock overlay, and locked ones hide their number text
				// instead.
				createdLevels[i].GetComponent<Level5Stars>().Locked.renderer.enabled = false;
			}
			else
			{
				createdLevels[i].GetComponentInChildren<tk2dTextMesh>().renderer.enabled = false;
			}
			
		}
		
		// Hidden last, after the grid is filled.
		episodePosition.gameObject.SetActiveRecursively(false); 
	}
	   /// <summary>
	   /// Undoes ActivateEpisode's visibility and mode switch so that Update handles card scrolling
	   /// again.
	   /// </summary>
	   public void DeactivateEpisode()
	   {
		
		episodePosition.gameObject.SetActiveRecursively(true); 
		levelPosition.gameObject.SetActiveRecursively(false); 
		
		
		
		linkMenu.menuScene = MenuScene.EpisodeSelect;
		ChooseEpisodes=true;
	   }
	
	
	/// <summary>
	/// Converts the button's local index into an absolute level: episode 1 with parameter "3" gives
	/// 28. The value goes through PlayerPrefs so the Play scene can read it back with
	/// GetLevelToLoad.
	/// </summary>
	void OpenLevel(string numLevel)
	{
		linkTools.saveload.SetLevelToLoad(selectedEpisode*25+int.Parse(numLevel));
		Application.LoadLevel("Play");
	}
	
	
}
