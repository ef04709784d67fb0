/*
 * Steers a wandering pickup toward random points near the world origin. When the player touches
 * it, the pickup widens the player's light cone by 15 degrees and removes itself. Update computes
 * a capped steering velocity into velocity, and FixedUpdate writes that value to the Rigidbody2D.
 */
using UnityEngine;
public class HoaSangScript : MonoBehaviour {
	public float speed;
	public Vector3 taget;
	public Vector2 velocity;
	public float maxX=6.5f;
	
	public float maxY=6;
	// Use this for initialization
	void Start () {
		// Coordinates are divided by 100, so with maxX 6.5 and maxY 6 the target lies within
		// ±0.065 by ±0.06 of the origin.
		taget=new Vector3 (Random.Range (-maxX,maxX)/100,Random.Range (-maxY,maxY)/100);
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector2.Distance (transform.position, taget) < 0.5) {
			taget=new Vector3 (Random.Range (-maxX,maxX)/100,Random.Range (-maxY,maxY)/100,transform.position.z);
		}
		Vector2 currentLocation = new Vector2(transform.position.x, transform.position.y);
		velocity = GetComponent<Rigidbody2D> ().velocity;
		// The int overload of Random.Range excludes its upper bound, so this is speed or 2 ×
		// speed, chosen again every frame.
		float maxSpeed = speed * Random.Range(1,3);
		float maxForce = 0.4f;
		Vector2 target = new Vector2 (taget.x, taget.y);
		Vector2 desiredVelocity = new Vector2 (target.x - currentLocation.x, target.y - currentLocation.y);
		desiredVelocity.Normalize();
		desiredVelocity *= maxSpeed;
		Vector2 steering = new Vector2 (desiredVelocity.x - velocity.x, desiredVelocity.y - velocity.y);

		steering = TruncateVector(steering, maxForce);
		velocity = TruncateVector (new Vector2(velocity.x + steering.x, velocity.y + steering.y), maxSpeed);
		
	}
	void FixedUpdate(){
		GetComponent<Rigidbody2D> ().velocity = velocity;
	}
		
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// LightScript narrows spotAngle back by 0.1 each frame, so this boost fades over time.
			GameObject.Find ("lightPlayer").gameObject.GetComponent<LightScript> ().spotAngle += 15;
			Destroy (gameObject);
		}
			
	}
	private Vector2 TruncateVector (Vector2 a, float maxLength)
	{
		// Longer vectors are shortened to maxLength, e.g. length 2 and maxLength 0.4 give 0.4;
		// shorter ones are kept. A zero vector stays zero.
		float length = a.magnitude;

		float ratio = maxLength / length;
		ratio = ratio < 1.0f ? ratio : 1.0f;

		a.x = a.x * ratio;
		a.y = a.y * ratio;
		return a;
	}
}
