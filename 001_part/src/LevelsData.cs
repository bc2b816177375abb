using UnityEngine;

/// <summary>
/// Every level's grid and rules, indexed by level. landData[level][x, y]: x is the row (down), y the
/// column (right). Codes: 0 empty, 1 land, 2 start and 3 finish at the block's anchor (-2 and -3 on
/// the rest of its footprint), 4 and 5 glass, 6 star, 10..19 "YB" buttons raising the cells coded
/// minus the button, 20..29 teleports to the cell coded minus the pad, 30..39 "GB" buttons toggling
/// the cells coded minus the button.
/// </summary>
public class LevelsData : MonoBehaviour
{
	public string[] levelName = {
		"FIRST STEPS",
	};

	public HeroStand[] standStart = {
		HeroStand.Stand,
	};

	public HeroStand[] standFinish = {
		HeroStand.Stand,
	};

	public int[] movesToStar3 = {
		2,
	};

	public int[] movesToStar2 = {
		4,
	};

	public int[][,] landData = {
		new int[,] {
			{0,0,0,0,0,0,0,0},
			{0,0,0,0,0,0,0,0},
			{0,2,-2,1,1,3,-3,0},
			{0,1,1,1,1,1,1,0},
			{0,0,0,0,0,0,0,0},
		},
	};
}
