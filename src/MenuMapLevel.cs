/*
 * Runs the level-map menu: it shows the coin total, earns coins through a rewarded video and a
 * Facebook share, spends MyConstan.Coin_Unlock coins to skip to the next level, and wires the
 * purchase, restore and scene-choice buttons. Start caches the language manager, subscribes
 * OnChangeLanguage and applies the saved language, and the handler fills the three cached strings
 * that ShowPopupUnlock later puts on screen. Coins live in CoinManager.instance and level progress
 * in the PlayerPrefs "level" key.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.SceneManagement;
using CompleteProject;
using Facebook.Unity;

public class MenuMapLevel : MonoBehaviour
{
	public Text textYourCoin;
	public Text textCoinVideo;
	public Text textCoinShareFace;
	public GameObject popupUnlock;
	public Text textPopupUnlock;
	public Button btUnlockNextLevel;
	public Button btShare;
	public Button btVideo;
	public Button btUnlockLevel;
	public Button btRestore;
	public Text textButtonUnlock;
	private LanguageManager languageManager;
	/// <summary>
	/// Cached localized strings, null until OnChangeLanguage finds non-empty values.
	/// </summary>
	private string notEnoughCoin;
	private string unlockLevelText;
	private string textUnlockButton;
	public GameObject PanelChooseScene;
	public Button btNextChooseScene;
	public Button btBackChooseScene;

	void Start ()
	{
		textYourCoin.text = CoinManager.instance.coin.ToString ();
		// The labels show the coins that a video and a share credit.
		textCoinVideo.text = "+" + MyConstan.Coin_Video.ToString ();
		textCoinShareFace.text = "+" + MyConstan.Coin_ShareSuccess.ToString ();
		languageManager = LanguageManager.Instance;
		languageManager.OnChangeLanguage += OnChangeLanguage;
		SetLanguage (PlayerPrefs.GetInt ("Language"));
		btNextChooseScene.onClick.AddListener (ClickNextChooseScene);
		btBackChooseScene.onClick.AddListener (ClickBackChooseScene);
		btUnlockLevel.onClick.AddListener (CLickUnlockLevel);
		btRestore.onClick.AddListener (CLickRestore);
		// Polls the coin total twice a second, so coin changes made elsewhere, such as shop
		// purchases, show here. OnDestroy stops the polling and the language updates.
		InvokeRepeating ("UpdateTextCoin", 0.5f, 0.5f);
	}

	public void CLickUnlockLevel ()
	{
		Purchaser.instance.BuyUnlockAll ();
	}

	public void CLickRestore ()
	{
		Purchaser.instance.RestorePurchases ();
	}

	void OnDestroy ()
	{
		Debug.Log ("OnDestroy1 MenuMap");
		CancelInvoke ();
		LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;

	}

	/// <summary>
	/// Same mapping as the gift rows, except that an index outside 0 to 18 falls back to en.
	/// </summary>
	void SetLanguage (int index)
	{
		switch (index) {
		case 0:
			LanguageManager.Instance.ChangeLanguage ("zh-CN");
			break;

		case 1:
			LanguageManager.Instance.ChangeLanguage ("da");
			break;

		case 2:
			LanguageManager.Instance.ChangeLanguage ("nl");
			break;

		case 3:
			LanguageManager.Instance.ChangeLanguage ("en");
			break;

		case 4:
			LanguageManager.Instance.ChangeLanguage ("fr");
			break;

		case 5:
			LanguageManager.Instance.ChangeLanguage ("de");
			break;

		case 6:
			LanguageManager.Instance.ChangeLanguage ("hi-IN");
			break;

		case 7:
			LanguageManager.Instance.ChangeLanguage ("id");
			break;

		case 8:
			LanguageManager.Instance.ChangeLanguage ("it-IT");
			break;

		case 9:
			LanguageManager.Instance.ChangeLanguage ("ja-JP");
			break;

		case 10:
			LanguageManager.Instance.ChangeLanguage ("ko");
			break;

		case 11:
			LanguageManager.Instance.ChangeLanguage ("ms");
			break;

		case 12:
			LanguageManager.Instance.ChangeLanguage ("no");
			break;

		case 13:
			LanguageManager.Instance.ChangeLanguage ("pt");
			break;

		case 14:
			LanguageManager.Instance.ChangeLanguage ("ru");
			break;

		case 15:
			LanguageManager.Instance.ChangeLanguage ("es");
			break;

		case 16:
			LanguageManager.Instance.ChangeLanguage ("th-TH");
			break;

		case 17:
			LanguageManager.Instance.ChangeLanguage ("tr");
			break;

		case 18:
			LanguageManager.Instance.ChangeLanguage ("vi");
			break;

		default:
			LanguageManager.Instance.ChangeLanguage ("en");
			break;
		}
	}

	/// <summary>
	/// Keeps the previous text when a key's lookup returns empty, so a missing translation leaves
	/// the earlier language's string in place.
	/// </summary>
	public void OnChangeLanguage (LanguageManager thisLanguageManager)
	{
		if (languageManager.GetTextValue ("textUnlockNextLevel") != string.Empty) {
			unlockLevelText = languageManager.GetTextValue ("textUnlockNextLevel");
		}
		if (languageManager.GetTextValue ("textNotEnoughCoin") != string.Empty) {
			notEnoughCoin = languageManager.GetTextValue ("textNotEnoughCoin");
		}
		if (languageManager.GetTextValue ("textUnlockButton") != string.Empty) {
			textUnlockButton = languageManager.GetTextValue ("textUnlockButton");
		}
	}
	public void ClickInvite ()
	{
		// The callback ignores the request result.
		FB.AppRequest (
			"Play funny game with me !",
			null, 
			null,
			null,
			null,
			null, 
			"Fun Game Fish",
			delegate(IAppRequestResult result) {
				return;
			}
		);
	}

	public void ClickShareFace ()
	{
		// Hiding the button first stops a second share from this menu instance, and nothing here
		// shows it again.
		btShare.gameObject.SetActive (false);
		FacebookManager.instance.ShareLink ();
	}

	public void ClickVideo ()
	{
		// Without an available rewarded ad the player sees the internet check popup instead.
		if (ShowAdsManager.instance.CheckShowRewardAds ()) {
			// The 100 coins are added once the video was watched to the end.
			ShowAdsManager.instance.ShowVideoGetCoin (delegate {
				CoinManager.instance.UpdateCoin (MyConstan.Coin_Video);
				// Refreshes the label at once rather than waiting up to half a second for the
				// polling.
				textYourCoin.text = CoinManager.instance.coin.ToString ();
			});
		} else {
			ShowAdsManager.instance.ShowPopupCheckInternet ();
		}
	}

	public void ClickShowShop ()
	{
		BackgroundManager.instance.shopPopup.OpenPopup ();
	}

	public void UpdateTextCoin ()
	{
		textYourCoin.text = CoinManager.instance.coin.ToString ();
	}

	public void UnlockNextLevel ()
	{
		// Level 40 is the highest this can reach. From level 12 with enough coins, the stored
		// level becomes 13, the coins drop by Coin_Unlock and scene "Level13" loads.
		if (CoinManager.instance.coin >= MyConstan.Coin_Unlock && PlayerPrefs.GetInt ("level") < 40) {
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
			string level = "Level" + PlayerPrefs.GetInt ("level").ToString ();
			CoinManager.instance.UpdateCoin (-MyConstan.Coin_Unlock);
			// LoadScene finishes on the next frame, so the analytics call below still runs from
			// this object.
			SceneManager.LoadScene (level);
			UnityAnalyticsManager.instance.ActionEvent ("UnLock Next Level");
		}
	}

	public void ClosePopupUnlock ()
	{
		popupUnlock.SetActive (false);
	}

	public void ShowPopupUnlock ()
	{
		// Only coins are checked here, while the level cap is checked in UnlockNextLevel.
		if (CoinManager.instance.coin < MyConstan.Coin_Unlock) {
			textPopupUnlock.text = notEnoughCoin;
			btUnlockNextLevel.gameObject.SetActive (false);
		} else {
			textPopupUnlock.text = unlockLevelText;
			textButtonUnlock.text = textUnlockButton;
			btUnlockNextLevel.gameObject.SetActive (true);
		}
		popupUnlock.SetActive (true);
	}

	public void ClickBackChooseScene ()
	{
		SceneManager.LoadScene ("Begin");
	}

	public void ClickNextChooseScene ()
	{
		PanelChooseScene.SetActive (false);
	}

	public void ClickScene (int index)
	{
		BackgroundManager.instance.indexBgNow = index;
	}
}
