using UnityEngine;

/// <summary>
/// Keeps this object at its starting position, offset by the camera's movement on x and y, while z
/// stays fixed.
/// </summary>
public class MoveFollowCameraScript : MonoBehaviour
{
	Vector3 oldPoint;
	Vector3 newPoint;
	Vector3 originPoint;
	// Use this for initialization
	void Start ()
	{
		// The camera's starting point; its later moves are measured from here.
		oldPoint = Camera.main.transform.position;
		newPoint = oldPoint;
		// Captured once, so later moves of this transform by other code are overwritten every
		// frame.
		originPoint = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		newPoint = Camera.main.transform.position;
		transform.position = new Vector3(originPoint.x+(newPoint.x - oldPoint.x),originPoint.y +(newPoint.y - oldPoint.y),originPoint.z);
	}
}
