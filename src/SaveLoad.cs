/*
 * Persists per-level stars, special stars and scores, plus achievements, options and the
 * full-version flag, in PlayerPrefs. These values are mirrored in arrays sized by countLevels.
 * Awake allocates the arrays and LoadAll fills them, so the "Quick" readers sum the arrays without
 * touching PlayerPrefs. Load re-reads one level from PlayerPrefs and refreshes that level's cached
 * values. Level keys are 1-based ("Level1" holds index 0), while achievement keys are 0-based
 * ("a0").
 */
using UnityEngine;
[System.Serializable]
public class StarsInLevel {
	public int StarsCount;
	public int SpecialStarsCount;
	public int LevelScore;
	
	/// <summary>
	/// Score is left out of the sum, which counts stars only.
	/// </summary>
	public int Sum(){
		
		return StarsCount+SpecialStarsCount;	
		
	}
	
	
}


public class SaveLoad : MonoBehaviour {

	public Tools linkTools;
	
	public int[] maxLevelStars;
	public int[] maxLevelSpesialStars;
	public int[] maxLevelScore;
	public int[] Achievements;
	
	/// <summary>
	/// Sets the length of the three per-level arrays, so any level index passed in must be below
	/// it.
	/// </summary>
	public int countLevels = 40;
	
	public float musicLevel;
	public float soundLevel;
		
	public bool FullVersion; 
	
	public myGameCenter linkMyGameCenter;
	// Use this for initialization
	void Awake () {
		
		maxLevelStars = new int[countLevels];
		maxLevelSpesialStars = new int[countLevels];
		maxLevelScore = new int[countLevels]; 
		Achievements = new int[12];
		
		LoadAll();
		
	}
	
	/// <summary>
	/// Returns one past the highest level index that has stars, so stars on index 9 give 10, and no
	/// stars anywhere give 0.
	/// </summary>
	public int GetLastOpenedLevel()
	{
		int toreturn=0;
		for(int i=0; i<74;i++)
		{
			if(maxLevelStars[i]>0)
			{
				toreturn = i+1;
			}
		}
		// The lite version never reports more than 24.
		if(toreturn>=25 && linkTools.LiteVersion){
			return 24;	
		}
		return toreturn;
	}
	
	
	public void SetLevelToLoad(int LoadLevelIndex)
	{
		// The "loadlevel" key carries the chosen level across the scene load.
		PlayerPrefs.SetInt("loadlevel",LoadLevelIndex);	
	}	
	public int GetLevelToLoad()
	{return PlayerPrefs.GetInt("loadlevel");}
	
	
	
	public bool IsFullVersion()
	{
		return FullVersion;	
	}
	
	public void GetFullVersion()
	{
	}
	
	public void ActivateFullVersion()
	{
		Debug.Log("Activating FULL Version");	
		// The flag is persisted so that LoadAll restores FullVersion on the next start.
		PlayerPrefs.SetInt("fullgame",1);	
		FullVersion = true;
		
		
	}
	
	public void ClearAchievement()
	{
		for(int i=0; i<Achievements.Length; i++)
		{
			Achievements[i] =0;	
			PlayerPrefs.DeleteKey("a"+i);
		}	
	}
	
	public bool IsAchievement(int numAchievement)
	{
		if(Achievements[numAchievement]!=0)
		{return true;}
		return false;
	}
	
	public void SaveAchievement(int numAchievent)
	{
		// Any nonzero value counts as earned, since IsAchievement tests for nonzero.
		Achievements[numAchievent] = 1;
		PlayerPrefs.SetInt("a"+numAchievent,1);
	}
	
	public int LoadAchievement(int numAchievent)
	{
		Achievements[numAchievent] = PlayerPrefs.GetInt("a"+numAchievent,0);
		
		return Achievements[numAchievent];
	}
	
	
	public void Save(int levelnum, int starsCount, int specialstarsCount, int levelscores)
	{
		// Each field is compared independently with the stored value. With 2 stars and a score of
		// 500 stored, a new result of 1 star and 800 writes only the score.
		StarsInLevel curStarslevel = Load(levelnum);
		
		if(curStarslevel.StarsCount < starsCount){//если количество звездочек больше чем сохранены ранее
			PlayerPrefs.SetInt("Level"+(levelnum+1).ToString(),starsCount);
			maxLevelStars[levelnum]=starsCount;
		}
		if(curStarslevel.SpecialStarsCount < specialstarsCount){//если количество звездочек больше чем сохранены ранее
			PlayerPrefs.SetInt("SLevel"+(levelnum+1).ToString(),specialstarsCount);
			maxLevelSpesialStars[levelnum]=specialstarsCount;
		}
		if(curStarslevel.LevelScore < levelscores){
			PlayerPrefs.SetInt("ScoreLevel"+(levelnum+1).ToString(),levelscores);
			maxLevelScore[levelnum]=levelscores;
		}
			
	}
	
	
	public StarsInLevel Load(int levelnum)
	{
		StarsInLevel starsInLevel = new StarsInLevel();
		
		// The chained assignment fills both the returned object and the cached array from the same
		// PlayerPrefs read.
		maxLevelStars[levelnum]=starsInLevel.StarsCount=PlayerPrefs.GetInt("Level"+(levelnum+1),0);	
		maxLevelSpesialStars[levelnum]=starsInLevel.SpecialStarsCount=PlayerPrefs.GetInt("SLevel"+(levelnum+1),0);
		maxLevelScore[levelnum]=starsInLevel.LevelScore=PlayerPrefs.GetInt("ScoreLevel"+(levelnum+1),0);
		
		return starsInLevel;
	}
	
	public int LoadQuickStarsCount(int levelnum)
	{
		return  maxLevelStars[levelnum]+maxLevelSpesialStars[levelnum];
	}
	
	
	public int LoadQuickCountAllStars()
	{
		int toreturn =0;
		for(int i=0; i<maxLevelStars.Length;i++)
		{
			toreturn+=maxLevelStars[i]+maxLevelSpesialStars[i];
		}
		return toreturn;
	}
	
	public int LoadQuickScoreCount()
	{
		int toreturn =0;
		for(int i=0; i<maxLevelScore.Length;i++)
		{
			toreturn+=maxLevelScore[i];
		}
		return toreturn;
	}
	
	public int LoadQuickScoreCountInEpisode(int episodeNum)
	{
		int toreturn =0;
		
		
		// Episodes are blocks of 25 levels, so episode n covers indices n*25 through n*25+24. Any
		// other episode number returns 0.
		switch(episodeNum)
		{
		case 0:
			for(int i =0; i<25; i++)
			{toreturn+=maxLevelScore[i];}
			break;
		case 1:
				for(int i =25; i<50; i++)
				{toreturn+=maxLevelScore[i];}
			break;
		case 2:
			for(int i =50; i<75; i++)
			{toreturn+=maxLevelScore[i];}
			break;
		case 3:
			for(int i =75; i<100; i++)
			{toreturn+=maxLevelScore[i];}
			break;
		default:
			break;
		}
		return toreturn;
	}
	
	public int GetCountAllStarsInEpisode(int episodeNum)
	{
		int toreturn =0;
		switch(episodeNum)
		{
		case 0:
			for(int i =0; i<25; i++)
			{toreturn+=maxLevelStars[i]+maxLevelSpesialStars[i];}
			break;
		case 1:
				for(int i =25; i<50; i++)
				{toreturn+=maxLevelStars[i]+maxLevelSpesialStars[i];}
			break;
		case 2:
			for(int i =50; i<75; i++)
			{toreturn+=maxLevelStars[i]+maxLevelSpesialStars[i];}
			break;
		case 3:
			for(int i =75; i<100; i++)
			{toreturn+=maxLevelStars[i]+maxLevelSpesialStars[i];}
			break;
		default:
			break;
		}
		return toreturn;
	}
	
	
	
	/// <summary>
	/// Unlike Save, this writes every cached value unconditionally, including lower ones.
	/// </summary>
	public void SaveAll()
	{
		for(int i=0;i< maxLevelStars.Length; i++)
		{PlayerPrefs.SetInt("Level"+(i+1).ToString(),maxLevelStars[i]);}
		
		
		for(int i=0;i< maxLevelSpesialStars.Length; i++)
		{PlayerPrefs.SetInt("SLevel"+(i+1).ToString(),maxLevelSpesialStars[i]);	}
		
		
		for(int i=0;i< maxLevelScore.Length; i++)
		{PlayerPrefs.SetInt("ScoreLevel"+(i+1).ToString(),maxLevelScore[i]);}
		
		for(int i=0;i<Achievements.Length; i++)
		{PlayerPrefs.SetInt("a"+i,Achievements[i]);}
	}
	
	public void LoadAll()
	{
		for(int i=0; i< maxLevelStars.Length; i++)
		{	maxLevelStars[i]= PlayerPrefs.GetInt("Level"+(i+1),0);}
		
		for(int i=0; i<maxLevelSpesialStars.Length; i++)
		{	maxLevelSpesialStars[i]= PlayerPrefs.GetInt("SLevel"+(i+1),0);	}
		
		for(int i=0; i<maxLevelScore.Length; i++)
		{	maxLevelScore[i]= PlayerPrefs.GetInt("ScoreLevel"+(i+1),0);}
		
		for(int i=0; i<Achievements.Length; i++)
		{	Achievements[i]= PlayerPrefs.GetInt("a"+i,0);}
		
		// Any nonzero "fullgame" value counts as the full version.
		if(PlayerPrefs.GetInt("fullgame",0)==0){FullVersion= false;}
		else{FullVersion= true;}
		
		LoadOptions();
	}
	
	
	public void SaveOptions()
	{
		PlayerPrefs.SetFloat("musicLevel",musicLevel);
		PlayerPrefs.SetFloat("soundLevel",soundLevel);	
	}
	
	public void LoadOptions()
	{
		musicLevel = PlayerPrefs.GetFloat("musicLevel",0.5f);
		soundLevel = PlayerPrefs.GetFloat("soundLevel",0.8f);
		// Music level is applied to this object's AudioSource, while sound level is only stored.
		audio.volume = musicLevel;
	}
	public void SyncAllToGameCenter()
	{
		// Posts one score per episode, 0 through 3, with the episode index as the second argument.
		for(int i=0; i<4; i++)
		{linkMyGameCenter.PostScore(LoadQuickScoreCountInEpisode(i),i);}
		
		for(int i=0; i<Achievements.Length; i++)
		{
			if(IsAchievement(i))
			{linkMyGameCenter.PostAchievement(i);}
		}
	}
	
	
}
