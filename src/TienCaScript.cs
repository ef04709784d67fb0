using UnityEngine;

/// <summary>
/// The mermaid: once shown it swims right until it reaches maxX, which GameManager waits for.
/// </summary>
public class TienCaScript : MonoBehaviour {
	public float maxX;
	public float speed = 2f;

	void Update () {
		if (transform.position.x < maxX)
			transform.position = new Vector3 (transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
	}
}
