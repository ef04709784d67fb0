/*
 * Keeps the top-right HUD in step with the player: it shows the life count, pauses the game on
 * demand, and hides the right-hand menu once GameManager reports the game has ended.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuTopRight : MonoBehaviour {
	
	public Button btPause;
	public Text textLifes;
	public GameObject pausePopUp;
	public GameObject menuRight;
	int lifes;

	// Use this for initialization
	void Start () {
		btPause.onClick.AddListener (clickPause);
		lifes = 3;
		textLifes.text = lifes.ToString ();
		menuRight.SetActive(true);
		// Begin and Wait start each other, so the life count is re-read about every 0.2 s for as
		// long as this component runs.
		StartCoroutine ("Begin");
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.2f);
		StartCoroutine ("Begin");
	}
	
	IEnumerator Begin()
	{
		if (GameObject.FindGameObjectWithTag ("Player") != null) 
		{
			lifes = GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().lifes;
		}
		textLifes.text = lifes.ToString ();
		if (GameObject.Find("Scripts").GetComponent<GameManager> ().endGame) {
			menuRight.SetActive(false);
		}

		yield return StartCoroutine (Wait());
	}

	public void clickPause()
	{
		// A time scale of 0 freezes scaled time; this class never sets it back.
		Time.timeScale = 0;
		pausePopUp.SetActive (true);
	}
}
