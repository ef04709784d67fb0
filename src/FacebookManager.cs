using System;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Facebook sharing: a share of the store link that comes back without error or cancel earns
/// MyConstan.Coin_ShareSuccess coins.
/// </summary>
public class FacebookManager : MonoBehaviour {
	public static FacebookManager instance;

	void Awake () {
		instance = this;
		FB.Init ();
	}

	public void ShareLink () {
		FB.ShareLink (new Uri (MyConstan.linkApp), callback: ShareResult);
	}

	void ShareResult (IShareResult result) {
		if (string.IsNullOrEmpty (result.Error) && !result.Cancelled)
			CoinManager.instance.UpdateCoin (MyConstan.Coin_ShareSuccess);
	}
}
