/*
 * Runs the in-game controls panel where the player picks sensor, gamepad or touch control. Each
 * choice is saved under "typeControler", recolors the three buttons and toggles the panel through
 * ShowHide, which pauses or resumes time and plays the matching animation. A coroutine loop
 * started in Start checks about every 0.4 seconds whether the game has ended and hides the toggle
 * button if so.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MenuControls : MonoBehaviour {
	private Animator animator;
	public Button btSensor;
	public Button btGamePad;
	public Button btTouch;
	public Button btShowHide;
	private bool isShow;
	Color selectColor=Color.green;
	Color notSelectColor=Color.white;
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator> ();
		btShowHide.onClick.AddListener (ShowHide);
		btSensor.onClick.AddListener (ClickSensor);
		btGamePad.onClick.AddListener (ClickGamePad);
		btTouch.onClick.AddListener (ClickTouch);
		SetSelectButton ();
		// CheckEndGame and Wait restart each other, and WaitForSeconds uses scaled time, so the
		// loop stalls while Time.timeScale is 0.
		StartCoroutine ("CheckEndGame");
		if (GameObject.Find ("Scripts").GetComponent<GameManager> ().level < 3) {
			isShow = false;
		} else {
			gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Stops time 0.2 seconds after the coroutine starts.
	/// </summary>
	IEnumerator Pause(){
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 0;
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds(0.4f);
		StartCoroutine ("CheckEndGame");
	}
	IEnumerator CheckEndGame(){
		yield return true;
		if (GameObject.Find ("Scripts").GetComponent<GameManager> ().endGame) {
			btShowHide.gameObject.SetActive(false);
		}
		StartCoroutine ("Wait");
	}
	/// <summary>
	/// Each branch sets all three colors, so a stored value that matches none leaves the colors as
	/// they were.
	/// </summary>
	void SetSelectButton(){
		if (PlayerPrefs.GetInt ("typeControler") == MyConstan.Value_TypeController_Sensor) {
			btSensor.image.color = selectColor;
			btGamePad.image.color = notSelectColor;
			btTouch.image.color = notSelectColor;
		}
		if (PlayerPrefs.GetInt ("typeControler") ==MyConstan.Value_TypeController_GamePad) {
			btGamePad.image.color = selectColor;
			btSensor.image.color = notSelectColor;
			btTouch.image.color = notSelectColor;
		}
		if (PlayerPrefs.GetInt ("typeControler") == MyConstan.Value_TypeController_Touch) {
			btTouch.image.color = selectColor;
			btGamePad.image.color = notSelectColor;
			btSensor.image.color = notSelectColor;
		}

	}
	public void ShowHide(){
		if (!animator) {
			animator = gameObject.GetComponent<Animator> ();
		}
		// When isShow is true the panel opens and time stops; otherwise time resumes and the hide
		// animation plays. The flag flips either way.
		if (isShow) {
			Time.timeScale = 0;
			isShow = false;
			animator.SetBool ("show", true);
			animator.SetBool ("hide", false);
		} else {
			Time.timeScale = 1.0f;
			isShow = true;
			animator.SetBool ("show", false);
			animator.SetBool ("hide", true);
		}
		// The player's on-screen joystick is shown only in gamepad mode.
		if (PlayerPrefs.GetInt ("typeControler") == MyConstan.Value_TypeController_GamePad) {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<FishJoystick> ().joystick.gameObject.SetActive (true);
		} else {
			GameObject.FindGameObjectWithTag ("Player").GetComponent<FishJoystick> ().joystick.gameObject.SetActive (false);
		}
	}
	public void ClickSensor(){
		PlayerPrefs.SetInt ("typeControler", MyConstan.Value_TypeController_Sensor);
		SetSelectButton ();
		ShowHide ();
	}
	public void ClickGamePad(){
		PlayerPrefs.SetInt ("typeControler", MyConstan.Value_TypeController_GamePad);
		SetSelectButton ();
		ShowHide ();
	}
	public void ClickTouch(){
		PlayerPrefs.SetInt ("typeControler", MyConstan.Value_TypeController_Touch);
		SetSelectButton ();
		ShowHide ();
	}

}
