/*
 * Runs the start menu. Start fills in default controller, music and sound settings, sets which
 * store and leaderboard buttons show and wires the listeners. It then picks a language from the
 * system setting when none is saved, shows that flag and stretches the background to the screen
 * aspect. The public Click methods load scenes, open panels or hand off to singleton managers for
 * sharing, purchases, leaderboards and analytics.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class MenuBeginScript : MonoBehaviour {
	public int numberButton;
	public Button btSetLanguage;
	public Button btCloseLanguage;
	public Button btShareFace;
	public GameObject scrollLanguage;
	public GameObject popupShareFace;
	private SystemLanguage myLanguage;
	public GameObject Bg;
	public Button btLeaderboard;
	//hiển thị button Gameconter for static ios
	public Button btGamecenter;

	public Button btRemoveAds;
	public Button btRestore;
	//achiment
	public Button btArchiment;
	public GameObject MyAds;

	static FacebookDelegate<IAppRequestResult> rq;
	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 counts as unset here and for the
		// next two settings.
		if (PlayerPrefs.GetInt ("typeControler") == 0)
			PlayerPrefs.SetInt ("typeControler", MyConstan.Value_TypeController_Touch);
		if (PlayerPrefs.GetInt ("music_bg") == 0)
			PlayerPrefs.SetInt ("music_bg", MyConstan.Value_music_bg_on);
		if (PlayerPrefs.GetInt ("sound_fx") == 0)
			PlayerPrefs.SetInt ("sound_fx", MyConstan.Value_sound_fx_on);
		//block android
		btLeaderboard.gameObject.SetActive(true);
		// The Game Center and restore buttons are hidden and the leaderboard and remove-ads
		// buttons are shown, whatever the platform.
		btGamecenter.gameObject.SetActive(false);
		btRemoveAds.gameObject.SetActive (true);
		btRestore.gameObject.SetActive (false);

		btLeaderboard.onClick.AddListener (ClickLeaderboard);

	
		btArchiment.onClick.AddListener (ClickArchiment);

		btSetLanguage.onClick.AddListener (ClickBtSetLanguage);
		btCloseLanguage.onClick.AddListener (ClickCloseSetLanguage);
		myLanguage = Application.systemLanguage;
		// Only an unsaved language follows the system language; a saved 0 is Chinese.
		if (!PlayerPrefs.HasKey ("Language"))
			SetDefaultLanguage ();
		// The saved Language value indexes iconFlags directly, so the flag order must follow the
		// numbering in SetDefaultLanguage.
		btSetLanguage.image.sprite = scrollLanguage.GetComponent<DynamicScrollView> ().iconFlags [PlayerPrefs.GetInt ("Language")];
		scrollLanguage.SetActive (false);
		SetSizeBg ();
	}
	void SetSizeBg(){
		float targetRatio=1.7777778f;

		// Multiplying by 1.0f forces float division; integer division would truncate the ratio.
		float screenRatio = Screen.width/(Screen.height*1.0f);
		// Only the width is scaled: a 2400×1080 screen gives 2.222 / 1.778 = 1.25, so the
		// background grows 25% wider, and MyAds moves left by the excess ratio, here 0.444 units.
		Bg.transform.localScale = new Vector2(Bg.transform.localScale.x*screenRatio/targetRatio,Bg.transform.localScale.y);
		MyAds.transform.position = new Vector3 (MyAds.transform.position.x-(screenRatio-targetRatio),MyAds.transform.position.y,MyAds.transform.position.z);
	}
	/// <summary>
	/// Maps the system language to the saved index. Indices 6 and 11 are never assigned here, and
	/// Unknown or any unlisted language falls back to 3, the English index.
	/// </summary>
	void SetDefaultLanguage(){
		switch (myLanguage) {
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.ChineseTraditional:
		case SystemLanguage.Chinese:
			PlayerPrefs.SetInt ("Language", 0);
			break;
		case SystemLanguage.Danish:
			PlayerPrefs.SetInt ("Language", 1);
			break;
		case SystemLanguage.Dutch:
			PlayerPrefs.SetInt ("Language", 2);
			break;
		case SystemLanguage.English:
			PlayerPrefs.SetInt ("Language", 3);
			break;
		case SystemLanguage.French:
			PlayerPrefs.SetInt ("Language", 4);
			break;
		case SystemLanguage.German:
			PlayerPrefs.SetInt ("Language", 5);
			break;
		case SystemLanguage.Indonesian:
			PlayerPrefs.SetInt ("Language", 7);
			break;
		case SystemLanguage.Italian:
			PlayerPrefs.SetInt ("Language", 8);
			break;
		case SystemLanguage.Japanese:
			PlayerPrefs.SetInt ("Language", 9);
			break;
		case SystemLanguage.Korean:
			PlayerPrefs.SetInt ("Language", 10);
			break;
		case SystemLanguage.Norwegian:
			PlayerPrefs.SetInt ("Language", 12);
			break;
		case SystemLanguage.Portuguese:
			PlayerPrefs.SetInt ("Language", 13);
			break;
		case SystemLanguage.Russian:
			PlayerPrefs.SetInt ("Language", 14);
			break;
		case SystemLanguage.Spanish:
			PlayerPrefs.SetInt ("Language", 15);
			break;
		case SystemLanguage.Thai:
			PlayerPrefs.SetInt ("Language", 16);
			break;
		case SystemLanguage.Turkish:
			PlayerPrefs.SetInt ("Language", 17);
			break;
		case SystemLanguage.Vietnamese:
			PlayerPrefs.SetInt ("Language", 18);
			break;
		case SystemLanguage.Unknown:
			PlayerPrefs.SetInt ("Language", 3);
			break;
		default:
			PlayerPrefs.SetInt ("Language", 3);
			break;
		}
	}
	/// <summary>
	/// Waits one second of scaled time, then asks the ShowAds object's ShowAdsManager to play a
	/// video ad.
	/// </summary>
	IEnumerator ShowAdBegin(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ShowAds").GetComponent< ShowAdsManager>().ShowVideoAdsUnity();
	}

	public void ShareFace(){
		FacebookManager.instance.ShareLink ();
	}
	public void ClickClosePopupShareFace(){
		popupShareFace.SetActive (false);
	}
	public void ClickBtSetLanguage(){
		scrollLanguage.SetActive (true);
	}
	public void ClickCloseSetLanguage(){
		scrollLanguage.SetActive (false);
	}
	public void ClickRank(){

		SceneManager.LoadScene ("demo");

	}
	public void PlayGame(){
		SceneManager.LoadScene ("MapLoading2");
	}
	/// <summary>
	/// Does the same as PlayGame, but after a 0.3 second delay.
	/// </summary>
	IEnumerator LoadMapScene(){
		
		yield return new WaitForSeconds (0.3f);
		SceneManager.LoadScene ("MapLoading2");
	}
	public void Tutorial(){
		SceneManager.LoadScene ("Tutorial");
		// LoadScene finishes on the next frame, so the analytics call after it still runs.
		UnityAnalyticsManager.instance.ClickTutorial ();
	} 
	public void ClickOption(){
		SceneManager.LoadScene ("SceneOption");
		UnityAnalyticsManager.instance.ActionEvent ("Click Option");
	}
	public void ClickMore(){
		SceneManager.LoadScene ("QuangCao");
		UnityAnalyticsManager.instance.ActionEvent ("Click More");
	}
	public void ClickRate(){
		Application.OpenURL ("market://details?id=com.velneto.fisheatfish");
		UnityAnalyticsManager.instance.ClickRate ();

	}

	public void ClickInviteFace(){
		// Sends an app request with a fixed message and title and ignores the result.
		FB.AppRequest("Play funny game with me !",null,null,null,null,null,"Fun Game Fish",delegate (IAppRequestResult result) {});
	}

	public void ClickArchiment(){
		SettingGame.instance.OpenPopupGift ();
	}
	public void ClickNoad(){
		CompleteProject.Purchaser.instance.BuyNoAds ();

	}
	public void ClickRestore(){
		CompleteProject.Purchaser.instance.RestorePurchases ();

	}
	public void ClickGameCenter(){
		GameCenter.instance.showLeaderboard ();
	}
	public void ClickLeaderboard(){
		GoogleLeaderboard.instance.OnShowLeaderBoard ();
	}
}
