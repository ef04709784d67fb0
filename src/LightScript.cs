/*
 * Drives a Light that follows the player in x and y, narrowing its cone each frame and copying
 * angle, range and intensity onto the Light.
 */
using UnityEngine;

public class LightScript : MonoBehaviour {
	public GameObject target;
	public float timeDelay;
	public float time;
	public float range;
	public float spotAngle;
	public float intensity;
	public float spotAngleMin;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The first frame only looks up the player and returns, so nothing moves until the next
		// frame.
		if (!target) {
			target = GameObject.FindGameObjectWithTag ("Player");
			return;
		}
		// The step is per frame, not per second, and can leave spotAngle up to 0.1 below
		// spotAngleMin.
		if(spotAngle>spotAngleMin)
			spotAngle -= 0.1f;


		gameObject.GetComponent<Light>().spotAngle = spotAngle;
		gameObject.GetComponent<Light>().range = range;
		gameObject.GetComponent<Light>().intensity = intensity;
		transform.position = new Vector3 (target.transform.position.x, target.transform.position.y, transform.position.z);
	
	}
}
