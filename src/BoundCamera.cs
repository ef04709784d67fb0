/*
 * Widens or narrows this object once at start by the screen aspect over 16:9, so a 2:1 screen
 * multiplies its x scale by 1.125.
 */
using UnityEngine;

public class BoundCamera : MonoBehaviour {

	void Start () {
		SetSize();
	}
	
	void SetSize()
	{
		float defautRatio = 16f/9f;
		float newRatio = (float)Screen.width/Screen.height;
		
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * newRatio/defautRatio, gameObject.transform.localScale.y , gameObject.transform.localScale.z );
	}
}
