/*
 * Reads two-axis input each frame into h and v, taken from the on-screen joystick or from the
 * Horizontal and Vertical axes, and at Awake fits the X limits to the screen aspect.
 */
using UnityEngine;
public class JoystickInput : MonoBehaviour {
	public Joystick joystick;
	private float h;
	private float v;
	public float maxX;
	public float maxY;
	public float minX;
	public float minY;
	private Transform myTransform;
	public float speed = 50;
	public bool useAxisInput=true;
	private float screenRatio;
	private float targetRatio=1.7791667f;
	private void Awake(){
		screenRatio=(float)Screen.width/Screen.height;
		// A 2400×1080 screen, for example, gives 2.222 / 1.779 ≈ 1.25, so maxX 5 becomes about
		// 6.25.
		float ratio = screenRatio/targetRatio;
		maxX = maxX * ratio;
		minX = minX * ratio;
		myTransform = transform;
	}
	void Update(){
		if (!useAxisInput) {
			h = joystick.position.x;
			v = joystick.position.y;
		} else {
			h = Input.GetAxis ("Horizontal");
			v = Input.GetAxis ("Vertical");
		}

	}
}
