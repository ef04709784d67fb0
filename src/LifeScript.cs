using UnityEngine;

public class LifeScript : MonoBehaviour {
	public Sprite[]  sprites;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		SpriteRenderer renderer = GetComponent<SpriteRenderer> ();
		// lifes indexes sprites directly, so there must be a sprite for every value from 0 up to
		// the maximum lives.
		renderer.sprite = sprites [GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().lifes];
	}
}
