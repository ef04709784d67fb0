using UnityEngine;

/// <summary>
/// The sea scenes: their prices, the chosen one (saved under MyConstan.keySceneIndexNow) and the
/// shop opened when coins run short. In a level it shows the chosen scene on "BachGround".
/// </summary>
public class BackgroundManager : MonoBehaviour {
	public static BackgroundManager instance;
	public PopupOpener shopPopup;
	/// <summary>
	/// Price of each sea scene, index 0-based; its saved key is "keyScene" + (index + 1).
	/// </summary>
	public int[] prices;
	/// <summary>
	/// Background sprite of each sea scene, same index as prices.
	/// </summary>
	public Sprite[] backgrounds;

	/// <summary>
	/// The chosen scene, read from and saved to PlayerPrefs.
	/// </summary>
	public int indexBgNow {
		get { return PlayerPrefs.GetInt (MyConstan.keySceneIndexNow); }
		set { PlayerPrefs.SetInt (MyConstan.keySceneIndexNow, value); }
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		GameObject bg = GameObject.Find ("BachGround");
		if (bg)
			bg.GetComponent<SpriteRenderer> ().sprite = backgrounds [indexBgNow];
	}

	/// <summary>
	/// Buys scene index with coins; with too few coins opens the shop and returns false.
	/// </summary>
	public bool UnlockScene (int index) {
		if (CoinManager.instance.coin >= prices [index]) {
			CoinManager.instance.UpdateCoin (-prices [index]);
			PlayerPrefs.SetInt ("keyScene" + (index + 1), 1);
			return true;
		}
		shopPopup.OpenPopup ();
		return false;
	}
}
