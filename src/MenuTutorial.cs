/*
 * Swaps the tutorial video with the HUD and control panel. Start freezes time and shows the video
 * at once. Hiding it brings back the HUD and controls and asks MenuControls to update its state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuTutorial : MonoBehaviour {

	public GameObject tutorialVideo;
	public GameObject menuTutorial;
	public GameObject panelControl;
	public GameObject menuTopRight;
	// Use this for initialization
	void Start () {
		// This class never sets the time scale back to 1.
		Time.timeScale = 0f;
		tutorialVideo.SetActive (true);
	}

	public void ShowTutorialVideo ()
	{
		menuTopRight.SetActive (false);
		panelControl.SetActive (false);
		menuTutorial.SetActive (true);
		tutorialVideo.SetActive (true);
		Debug.Log ("show tutorial");
	}

	public void HideTutorialVideo()
	{
		menuTopRight.SetActive (true);
		panelControl.SetActive (true);
		menuTutorial.SetActive (false);
		tutorialVideo.SetActive (false);
		// This must come after panelControl is reactivated so MenuControls runs on an active
		// object.
		panelControl.GetComponent<MenuControls> ().ShowHide ();
		Debug.Log ("hide tutorial");
	}

	void HideMenuTutorial()
	{
		menuTutorial.SetActive (false);
	}
}
