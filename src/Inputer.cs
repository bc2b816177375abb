/*
 * Samples input once per frame into public flags: the screen aspect class, pointer position, arrow
 * and escape key releases, and left mouse press and release. On release, a left-button drag of
 * more than 10 pixels on either axis becomes one arrow flag, so a swipe and a key press look the
 * same to readers. The flags hold for a single frame, and Reset clears them on demand.
 */
using UnityEngine;

public class Inputer : MonoBehaviour
{
	const float ASPECT_5x4  = 1.25f;
	const float ASPECT_4x3  = 1.3333334f;
	const float ASPECT_3x2  = 1.5f;
	const float ASPECT_16x9 = 1.7777778f;
	const float ASPECT_16x10= 1.6f;
	const float EPSILON = 0.01f;

	public bool up;
	public bool down;
	public bool left;
	public bool right;
	public bool escape;
	
	public Vector3 position;

	public bool mousedown;
	public bool mouseup;
	
	private Vector3 oldMousePosition;
	private float deepSens = 10.0f;
	
	public TypeAspectRatio AspectRatio;
	
	void Update()
	{	
		// The ratio is matched to a listed ratio within 0.01. For example, 1024x768 gives 1.3333
		// and ASPECT_4x3; any other ratio, such as portrait 0.75, is Unknown.
		float r = (float)Screen.width / Screen.height;		
		if      (Mathf.Abs(r - ASPECT_5x4)  < EPSILON) { AspectRatio = TypeAspectRatio.ASPECT_5x4;  } 
		else if (Mathf.Abs(r - ASPECT_4x3)  < EPSILON) { AspectRatio = TypeAspectRatio.ASPECT_4x3;  } 
		else if (Mathf.Abs(r - ASPECT_3x2)  < EPSILON) { AspectRatio = TypeAspectRatio.ASPECT_3x2;  } 
		else if (Mathf.Abs(r - ASPECT_16x10)< EPSILON) { AspectRatio = TypeAspectRatio.ASPECT_16x10;}
		else if (Mathf.Abs(r - ASPECT_16x9) < EPSILON) { AspectRatio = TypeAspectRatio.ASPECT_16x9; } 
		else                                           { AspectRatio = TypeAspectRatio.Unknown;     }
		
		position =  Input.mousePosition;
		
		up=down=right=left=false;	
	
		up = Input.GetKeyUp(KeyCode.UpArrow);
		down = Input.GetKeyUp(KeyCode.DownArrow);	
		left = Input.GetKeyUp(KeyCode.LeftArrow);
		right = Input.GetKeyUp(KeyCode.RightArrow);	
		
		escape = Input.GetKeyUp(KeyCode.Escape);     
		
		mousedown = Input.GetMouseButtonDown(0);
		mouseup = Input.GetMouseButtonUp(0);
			
		if(mousedown)
		{
			oldMousePosition = Input.mousePosition;	
		}
		if(mouseup)
		{
			// The drag is start minus end, so its sign is reversed: moving right by 40 gives x =
			// -40 and sets right. Screen y grows upward, so moving up gives y < 0 and sets up. The
			// larger axis wins, and a tie goes to the vertical branch.
			float x = oldMousePosition.x - Input.mousePosition.x;
			float y = oldMousePosition.y - Input.mousePosition.y;
			if(Mathf.Abs(x) > deepSens || Mathf.Abs(y) > deepSens)
			{
				if(Mathf.Abs(x) > Mathf.Abs(y))
				{
					if(x > 0)
					{
						left = true;
					}
					else
					{
						right = true;
					}
				}
				else
				{
					if(y<0)
					{
						up = true;
					}
					else
					{
						down = true;
					}
				}				
			}
		}

	}
	
	public void Reset()
	{
		up=down=left=right=escape=mousedown=mouseup=false;
	}
}
