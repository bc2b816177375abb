/*
 * ActivateInOut sets the text's alpha to 1, and Update then fades it by 0.25 per second, reaching
 * zero after about four seconds.
 */
using UnityEngine;

public class LevelNameObj : MonoBehaviour
{
	public TextMesh txt;
	
	public void ActivateInOut()
	{
		Color tmpColor=txt.renderer.material.color;
		tmpColor.a = 1.0f;
		txt.renderer.material.color=tmpColor;
	}
	
	void Update()
	{
		if(txt.renderer.material.color.a>0.0f)
		{
			Color tmpColor=txt.renderer.material.color;
			tmpColor.a -= Time.deltaTime*0.25f;
			txt.renderer.material.color=tmpColor;
		}
	}
}
