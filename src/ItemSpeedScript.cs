/*
 * Moves a speed pickup upward and lets the player's head collider, named "dau", collect it while
 * the game is running. Awake multiplies its scale by the world scale, and Update destroys it above
 * y 8. On pickup it raises the player's speed by half, sets a 5 timer, plays a sound when effects
 * are on and leaves a thunder object at the bottom for 2 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ItemSpeedScript : MonoBehaviour {
	public float speed;
	public Transform prefabThunder;
	// Use this for initialization
	void Awake () {
		if (GameObject.FindWithTag ("SettingGame")) {
			float scaleWorld = GameObject.FindWithTag ("SettingGame").GetComponent<SettingGame> ().scaleWold;
			Vector3 scale = this.gameObject.transform.localScale;
			this.gameObject.transform.localScale = new Vector3(scaleWorld * scale.x,scaleWorld *scale.y,scaleWorld*scale.z);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Translate moves along local up by default, so a rotated item drifts along its own axis.
		transform.Translate (new Vector3 (0, Time.deltaTime * speed, 0));
		if (transform.position.y > 8)
			Destroy (gameObject);
	}
	void AddThunder(){
		Transform thunder = Instantiate (prefabThunder);
		thunder.position = new Vector3 (gameObject.transform.position.x, -7, gameObject.transform.position.z);
		Destroy (thunder.gameObject,2);
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name.CompareTo ("dau") == 0) {
			if (!GameObject.Find ("Scripts").GetComponent<GameManager> ().endGame) {
				GameObject Player = col.gameObject.transform.parent.gameObject;
				FishPlayerScript script = Player.GetComponent<FishPlayerScript> ();
				if (Player.tag.CompareTo ("Player") == 0) {
					// If a boost is already active, speed and timeUpSpeed stay as they are, but
					// the item is still consumed.
					if (!script.isUpSpeed) {
						script.speed = script.speed * 1.5f;
						script.isUpSpeed = true;
						script.timeUpSpeed = 5;
					}
					if (PlayerPrefs.GetInt ("sound_fx") == MyConstan.Value_sound_fx_on) {
						SoundEffectsHelper.Instance.MakeEatItemUpSpeedSound ();
					}
					AddThunder ();
					Destroy (gameObject);
				}

			}
		}

	}


}
