// Stand-in for 2D Toolkit's button: a tap pressed and released on its own collider, with nothing
// nearer in front, sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = string.Empty;
	public string messageParam = string.Empty;
	bool pressed;

	bool HitsMe()
	{
		RaycastHit hit;
		Camera cam = Camera.main;
		return cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) pressed = HitsMe();
		if (!Input.GetMouseButtonUp(0) || !pressed) return;
		pressed = false;
		if (!HitsMe() || targetObject == null) return;
		if (string.IsNullOrEmpty(messageParam)) targetObject.SendMessage(messageName);
		else targetObject.SendMessage(messageName, messageParam);
	}
}
