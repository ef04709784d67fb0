using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Object tagged "SettingGame": world scale of fish and items, the gift popup, and the first play
/// date the scene gifts count days from.
/// </summary>
public class SettingGame : MonoBehaviour {
	public static SettingGame instance;
	public float scaleWold = 0.7f;
	/// <summary>
	/// Opens the gift popup, whose tiles are ItemGiftPopup.
	/// </summary>
	public PopupOpener popupGift;

	void Awake () {
		instance = this;
		// Saved once, in the format ItemGiftPopup parses, before any gift popup can open.
		if (!PlayerPrefs.HasKey (MyConstan.keyDayLastPlay))
			PlayerPrefs.SetString (MyConstan.keyDayLastPlay, DateTime.Now.ToString ("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
	}

	public void OpenPopupGift () {
		popupGift.OpenPopup ();
	}
}
