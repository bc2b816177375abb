/*
 * Holds a fixed table of uppercase interface texts and hands one out by its zero-based position
 * through GetStringFromId.
 */
using UnityEngine;

public class StringData : MonoBehaviour
{
	/// <summary>
	/// An entry's id is its position, so adding or removing an entry shifts the id of every later
	/// one. Some texts repeat at different ids, and many embed \n breaks for multi-line layout.
	/// </summary>
	private string[] strdata = {
		"FIRST STAR",
		"PERFECT LEVEL",
		"10 LEVELS",
		"EPISODE 1",
		"EPISODE 2",
		"EPISODE 3",
		"EPISODE 4",
		"PERFECT EPISODE",
		"10 STARS",
		"50 STARS",
		"100 STARS",
		"500 STARS",
		"ZEPISODE",
		
		"ZRATE RAINBOW TEAM",
		"ZIF YOU ENJOY USING RAINBOW TEAM,\nWOULD YOU MIND TAKING A MOMENT\nTO RATE IT? IT WON'T TAKE MORE\nTHAN A MINUTE.\nTHANKS FOR YOUR SUPPORT!",
		"ZRATE RAINBOW TEAM",
		"ZREMIND ME LATER",
		
		"ZNORMAL",
		"ZFIGURES",
		"ZEPISODE",
		"ZARE YOU SURE?\nRESETTING THE GAME\nWILL REMOVE ALL\nYOURE PROGRESS\nPERMANENTLY.",
		"ZYES",
		"ZNO",

		"ZPINCH TO ZOOM\nIN / OUT\n\n\nDRAG TO MOVE\nTHE CAMERA",
		"ZGUIDE THE TEAM\nTO THE\nFINISH\nBLOCKS!",
		"ZTAP THE BLOCK\n\n\n\nTO BUILD",
		"ZTAP THE HERO\n\n\n\nTO JUMP",
		"ZBLOCK CHANGES\nDIRECTION",
		"ZBLOCK GIVES\nA HIGH JUMP",
		"ZGUIDE HEROES TO\nTHE FINISH BLOCKS\nOF THEIR COLOR",
		"ZTELEPORT!",
		"ZSPECIAL TELEPORT\nONLY FOR HERO\nWITH THE\nSAME COLOR",

		"ZCREDITS",
		"ZVERSION 1.1\n\nJOHN DOE\n\nJANE ROE\n\nRICHARD MILES\n\nPETER STONE\n\nWWW.STUDIO.EXAMPLE",
		
		"\nZPRODUCER\n\nPROGRAMMING\n\nART\n\nMUSIC AND SOUND\n\nEXAMPLE STUDIO",
		"ZMORE GAMES",
		
		"ZSCORE",
		"ZPAUSED",
		"ZOVER",
		"ZGAME",
		"ZHIGHSCORE",
		"ZCLEAR",
		"ZLEVEL",
		"ZACHIEVEMENT\nEARNED",
		"ZLEVEL",
		};

	/// <summary>
	/// Returns strdata[id] unchanged. The table has 45 entries, so valid ids run from 0 to 44. Any
	/// other id throws IndexOutOfRangeException; for example, id 0 gives "FIRST STAR".
	/// </summary>
	public string GetStringFromId(int id)
	{
		return strdata[id];
	}


}
