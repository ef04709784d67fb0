/*
 * Moves the object toward random points inside the min/max box and picks a new one within 1 unit
 * in x and y; z never changes.
 */
using UnityEngine;

public class LightningMove : MonoBehaviour {
	public float speed;
	public float maxX;
	public float maxY;
	public float minX;
	public float minY;
	Vector3 target;
	// Use this for initialization
	void Start () {
		ResetTarget ();
	}

	void ResetTarget(){
		float xTarget = Random.Range (minX, maxX);
		float yTarget = Random.Range (minY, maxY);
		target = new Vector3 (xTarget, yTarget, transform.position.z);
	}
	// Update is called once per frame
	void Update () {
		if (Vector2.Distance (transform.position, target) <= 1.0f) {
			ResetTarget ();
		}
		WalkToCoordinate (transform.position, target);

	}
	public void WalkToCoordinate(Vector3 startPos1, Vector3 endPos1) {
		// SmoothStep with equal ends returns speed, so each frame covers speed × deltaTime of the
		// remaining gap; speed 2 at 60 fps closes about 3.3% per frame.
		gameObject.transform.position = Vector3.Lerp(transform.position, target, Mathf.SmoothStep(speed ,speed, 1) * Time.deltaTime);
	}


}
