/*
 * Resets the object's scale to 1 at start unless the screen's height-to-width ratio lies between
 * 1.7 and 1.8.
 */
using UnityEngine;

public class ScreenScale : MonoBehaviour
{
    void Start()
    {
        float vert = Screen.height;
		float horz = Screen.width;
		Debug.Log(vert + " / " + horz + " = " + (vert/horz));
        if ((vert/horz > 1.8)|(vert/horz < 1.7f)) {
			transform.localScale = new Vector3(1f,1f,1f);
		}
    }

    void Update()
    {
        
    }
}
