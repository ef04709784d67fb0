/*
 * Every timeFllow seconds, while the game hasn't ended, points this object's FishScript target at
 * the player's current position, and looks the player up again whenever the reference is missing.
 */
using UnityEngine;

public class FishScript_1 : MonoBehaviour {

    public float timeFllow;
    public GameObject target;
    public float time;
	// Use this for initialization
	void Start () {
        time = timeFllow;
	}
	
	// Update is called once per frame
	void Update () {

        if (!target)
        {
            target = GameObject.FindGameObjectWithTag("Player");
        }

        if (time > 0)
        {
            time -= Time.deltaTime;
        }

        if (time <= 0f && !GameObject.Find("Scripts").GetComponent<GameManager>().endGame)
        {
            time = timeFllow;
            gameObject.GetComponent<FishScript>().taget = target.transform.position;
        }
	}
}
