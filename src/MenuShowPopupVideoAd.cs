/*
 * Runs the popup that offers a video ad for an extra life. The watch button plays the video when
 * one is ready. Otherwise it closes the popup and asks the ad manager to show a connection notice.
 * Closing always resumes game time. With lives left it only hides the popup. With no lives left it
 * ends the game, hides the buttons, and shows a full ad and then the game-over popup on delayed
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuShowPopupVideoAd : MonoBehaviour {

	public Button btClose;
	public Button btShowVideoAd;
	public GameObject popupShowVideoAd;
	public GameObject grButton;
	public GameObject popupGameOver;

	// Use this for initialization
	void Start () {
		btClose.onClick.AddListener (Close);
		btShowVideoAd.onClick.AddListener (ShowVideo);

		if (PlayerPrefs.GetInt (MyConstan.Key_NoAds) != 1) {
		} 
	}

	public void Close()
	{
		// Setting the time scale back to 1 also lets the Invoke below fire, since Invoke counts
		// scaled time.
		Time.timeScale = 1;
		HealthScript healthScript=GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>();
		if(healthScript.lifes <= 0)
		{
			GameObject.Find("Scripts").GetComponent<GameManager>().endGame = true;
			grButton.SetActive(false);
			// ShowPopupGameOver runs 1.5 s later and waits another 0.5 s, so the game-over popup
			// appears 2 s after closing.
			Invoke("ShowPopupGameOver", 1.5f);
		}
		else
		{
			popupShowVideoAd.SetActive(false);
		}

	}

	void ShowPopupGameOver()
	{
		//Full Ads
		ShowAdsManager.instance.ShowAdsFull ();
		Invoke ("ShowGameOver", 0.5f);
	}

	void ShowGameOver()
	{
		popupShowVideoAd.SetActive(false);
		popupGameOver.SetActive(true);
		if(GameObject.Find("Scripts") != null)
		{
			GameObject.Find("Scripts").GetComponent<GameManager>().ShowMyAdsLose();
		}
	}

	public void ShowVideo()
	{
		// If no video is ready, the popup goes through the normal Close path first, including the
		// game-over branch when lives are 0.
		if(ShowAdsManager.instance.CheckVideoGetLife())
		{
			popupShowVideoAd.SetActive(false);
			ShowAdsManager.instance.ShowVideoAdGetLife();
		}
		else
		{
			Close();
			ShowAdsManager.instance.ShowPopupCheckInternet();
		}
	}
}
