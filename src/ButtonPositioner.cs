/*
 * Each LateUpdate, moves this object to the main camera's top-right or top-left screen corner in
 * world space, keeping its own z.
 */
using UnityEngine;

public class ButtonPositioner : MonoBehaviour {
    public alignPos ViewPosition;
    void LateUpdate () {
	    switch(ViewPosition)
        {
            case alignPos.TopRight:
                // Screen point (pixelWidth, pixelHeight) is the top-right corner; any other
                // alignPos value leaves the position unchanged.
                Vector3 topRight = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth, Camera.main.pixelHeight, Camera.main.nearClipPlane));
                transform.position = new Vector3(topRight.x, topRight.y, transform.position.z);
                break;
       
            case alignPos.TopLeft:
                // The point (0, height) is the top-left corner.
                Vector3 topLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, Camera.main.pixelHeight, Camera.main.nearClipPlane));
                transform.position = new Vector3(topLeft.x, topLeft.y, transform.position.z);
            break;
        }
	}
}
