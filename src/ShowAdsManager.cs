using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Object "ShowAds": Unity Ads. Rewarded videos (coins, an extra life) and full-screen ads, which
/// are skipped once ads were removed.
/// </summary>
public class ShowAdsManager : MonoBehaviour {
	public static ShowAdsManager instance;
	/// <summary>
	/// Opens the no-connection popup (PopupCheckInternet).
	/// </summary>
	public PopupOpener popupCheckInternet;

	void Awake () {
		instance = this;
		Advertisement.Initialize (MyConstan.IDUnityAds, false);
	}

	public bool CheckShowRewardAds () {
		return Advertisement.IsReady (MyConstan.zoneUnityAdReward);
	}

	public bool CheckVideoGetLife () {
		return CheckShowRewardAds ();
	}

	/// <summary>
	/// The callers credit the coins themselves, in onFinished, which runs only once the video was
	/// watched to the end.
	/// </summary>
	public void ShowVideoGetCoin (System.Action onFinished) {
		Advertisement.Show (MyConstan.zoneUnityAdReward, new ShowOptions { resultCallback = result => {
			if (result == ShowResult.Finished)
				onFinished ();
		} });
	}

	public void ShowVideoAdGetLife () {
		Advertisement.Show (MyConstan.zoneUnityAdReward, new ShowOptions { resultCallback = GetLifeResult });
	}

	/// <summary>
	/// A finished video gives the player's fish one life back. Play resumes in every case, so an
	/// unfinished video leads on to the loss.
	/// </summary>
	void GetLifeResult (ShowResult result) {
		if (result == ShowResult.Finished)
			GameObject.FindGameObjectWithTag (MyConstan.TagPlayer).GetComponent<HealthScript> ().lifes++;
		Time.timeScale = 1;
	}

	public void ShowAdsFull () {
		ShowFullScreen ();
	}

	public void ShowVideoUnity () {
		ShowFullScreen ();
	}

	public void ShowVideoAdsUnity () {
		ShowFullScreen ();
	}

	void ShowFullScreen () {
		if (PlayerPrefs.GetInt (MyConstan.Key_NoAds) != 1 && Advertisement.IsReady ())
			Advertisement.Show ();
	}

	public void ShowPopupCheckInternet () {
		popupCheckInternet.OpenPopup ();
	}
}
