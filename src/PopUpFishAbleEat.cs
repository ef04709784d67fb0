/*
 * Shows a popup above the player for the fish groups chosen by levelFish, then hides it after a
 * countdown. AddToPlayer parents the popup to the player, shows it, and restarts the countdown
 * from 3.
 */
using UnityEngine;
using System.Collections;

public class PopUpFishAbleEat : MonoBehaviour {

	public float timeDelay;
	public int levelFish;
	public GameObject[] grfish;

	private void Start()
	{
		timeDelay = 3f;
	}

	public void AddToPlayer()
	{
		if (GameObject.FindGameObjectWithTag ("Player") != null) 
			transform.parent = GameObject.FindGameObjectWithTag ("Player").transform;
		show ();
		// Each showing counts down from 3 again, on one chain: the two coroutines restart each
		// other, which keeps the countdown running; later ticks call hide again and keep it hidden.
		timeDelay = 3f;
		StopAllCoroutines ();
		StartCoroutine (WaitTimeLifeDelay (0.5f));
	}

	IEnumerator WaitTimeLifeDelay1(float time)
	{
		yield return new WaitForSeconds(time);
		StartCoroutine(WaitTimeLifeDelay(0.5f));
	}

	/// <summary>
	/// A decrement runs on each 0.5 s wait here and is followed by 0.5 s in WaitTimeLifeDelay1.
	/// Starting from 3, timeDelay drops at 0.5, 1.5 and 2.5 s, and hide first runs at 3.5 s.
	/// </summary>
	IEnumerator WaitTimeLifeDelay(float time)
	{
		yield return new WaitForSeconds(time);
		if (timeDelay > 0) {
			timeDelay -- ;
		} else {
			hide();
		}
		StartCoroutine (WaitTimeLifeDelay1 (0.5f));
	}

	public void show()
	{
		// This requires an object named Scripts with a GameManager; without it Find returns null
		// and the call throws.
		int level = GameObject.Find ("Scripts").GetComponent<GameManager> ().level;
		// For these four levels the popup is placed 2 units above its parent in local space; for
		// other levels only its z is reset to 0.
		if (level == 15 || level == 19 || level == 18 || level == 20) {
			transform.localPosition = new Vector3 (transform.localPosition.x, 2f, 0);
		} else {
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, 0);
		}
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		// levelFish 0 shows the first two groups, 1 the third and 2 the fourth. Any other value
		// shows no group, though the sprite is still enabled.
		switch (levelFish)
		{
		case 0:
			grfish [0].SetActive (true);
			grfish [1].SetActive (true);

			break;

		case 1:
			grfish [2].SetActive (true);
			break;

		case 2:
			grfish [3].SetActive (true);
			break;
		
		}
	}

	public void hide()
	{
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		// hide turns off every group, whatever levelFish chose.
		for (int i = 0; i < grfish.Length; i++)
		{
			grfish [i].SetActive (false);
		}

	}
}
