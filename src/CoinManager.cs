using UnityEngine;

/// <summary>
/// Keeps the player's coins, saved in PlayerPrefs under MyConstan.Key_Coin.
/// </summary>
public class CoinManager : MonoBehaviour {
	public static CoinManager instance;
	public int coin;

	void Awake () {
		instance = this;
		coin = PlayerPrefs.GetInt (MyConstan.Key_Coin);
	}

	/// <summary>
	/// Adds delta (negative to spend) and saves the new total.
	/// </summary>
	public void UpdateCoin (int delta) {
		coin += delta;
		PlayerPrefs.SetInt (MyConstan.Key_Coin, coin);
	}
}
