/*
 * Handles a pickup the player can touch. On contact it spawns a floating score text, adds point to
 * the player's score, sets dopmoi on the player's HealthScript and sets the linked TraiNewScript's
 * type to 1. It then hides itself and leaves a particle effect that is removed after 4 seconds.
 */
using UnityEngine;

public class NgocScript : MonoBehaviour {

	public GameObject trai;
	public Transform scoreFishPrefab;
	public int point;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(trai.GetComponent<TraiNewScript>().type == -1)
		{

			gameObject.SetActive(true);
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		GameObject coll_go = col.gameObject;
		// Only the object tagged Player collects the pickup; any other collider is ignored.
		if(coll_go.tag =="Player")
		{
		Transform text = Instantiate(scoreFishPrefab);
		text.position = new Vector3(transform.position.x , transform.position.y, -2f);
		text.gameObject.GetComponent<ScoreFishScript>().scores = point;
		// Setting type to 1 is the signal to the linked TraiNewScript; Update above checks the
		// same field for -1.
		trai.GetComponent<TraiNewScript>().type = 1;
			coll_go.GetComponent<HealthScript>().dopmoi = true;
			coll_go.GetComponent<HealthScript>().scores += point;
			AddEffect();
			gameObject.SetActive(false);
		}
	}

	private void AddEffect(){
		// The effect prefab is loaded from Resources by path on every pickup.
		GameObject eff=Instantiate(Resources.Load("Praticles/ParticleEatStar", typeof(GameObject))) as GameObject;
		eff.transform.position = gameObject.transform.position;
		Destroy(eff, 4f);
	}
}
