/*
 * Shows a level's rating as up to five star objects plus a lock object by turning their renderers
 * on or off.
 */
using UnityEngine;

public class Level5Stars : MonoBehaviour
{
	public GameObject Star01;
	public GameObject Star02;
	public GameObject Star03;
	public GameObject Star04;
	public GameObject Star05;
	public GameObject Locked;
	
	/// <summary>
	/// A count of 0 hides every star and shows only Locked, while counts 1 to 5 light that many
	/// stars from Star01 and hide the lock. Any other value, such as -1 or 6, matches no case and
	/// leaves every renderer as it was.
	/// </summary>
	public void SetStars(int countStars)
	{
		switch(countStars)
		{
		case 0:
			Star01.renderer.enabled = false;
			Star02.renderer.enabled = false;
			Star03.renderer.enabled = false;
			Star04.renderer.enabled = false;
			Star05.renderer.enabled = false;
			Locked.renderer.enabled = true;
			break;
		case 1:
			Star01.renderer.enabled = true;
			Star02.renderer.enabled = false;
			Star03.renderer.enabled = false;
			Star04.renderer.enabled = false;
			Star05.renderer.enabled = false;	
			Locked.renderer.enabled = false;	
			break;
			
		case 2:
			Star01.renderer.enabled = true;
			Star02.renderer.enabled = true;
			Star03.renderer.enabled = false;
			Star04.renderer.enabled = false;
			Star05.renderer.enabled = false;	
			Locked.renderer.enabled = false;	
			break;
			
		case 3:
			Star01.renderer.enabled = true;
			Star02.renderer.enabled = true;
			Star03.renderer.enabled = true;
			Star04.renderer.enabled = false;
			Star05.renderer.enabled = false;	
			Locked.renderer.enabled = false;	
			break;
			
		case 4:
			Star01.renderer.enabled = true;
			Star02.renderer.enabled = true;
			Star03.renderer.enabled = true;
			Star04.renderer.enabled = true;
			Star05.renderer.enabled = false;	
			Locked.renderer.enabled = false;	
			break;
			
		case 5:
			Star01.renderer.enabled = true;
			Star02.renderer.enabled = true;
			Star03.renderer.enabled = true;
			Star04.renderer.enabled = true;
			Star05.renderer.enabled = true;	
			Locked.renderer.enabled = false;	
			break;
		}
	}
}
