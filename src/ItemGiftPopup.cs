/*
 * Drives one row of a gift list: a reward that unlocks either at a player level (Fish) or after
 * some whole days since the last play (Screen), and that the player claims once. Start subscribes
 * OnChangeLanguage to the language manager before SetLanguage applies the saved language, so an
 * event raised by that change refreshes this row. OnChangeLanguage sets the row's text and picks
 * one of three looks from PlayerPrefs: claimed, claimable, or locked with progress. ClickButton
 * writes the claim flag that the next refresh reads, so the two methods share state only through
 * PlayerPrefs keys built from index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.SceneManagement;

/// <summary>
/// Picks the unlock rule a row uses: Fish rows compare the stored "level", and Screen rows compare
/// the days since "keyDayLastPlay".
/// </summary>
public enum TypeGift
{
	Fish,
	Screen
}

public class ItemGiftPopup : MonoBehaviour
{
	/// <summary>
	/// Lock overlay, hidden once the gift is claimed.
	/// </summary>
	public Image imageLock;
	/// <summary>
	/// Shown only while the gift can be claimed.
	/// </summary>
	public Image imageTouch;
	/// <summary>
	/// Shown by ClickButton when a claim succeeds.
	/// </summary>
	public Image imageEffect;
	public Text text;
	public Button button;
	public Text textButton;
	/// <summary>
	/// Selects the row's threshold and text key: 1 to 5 for Fish and 1 to 6 for Screen, while any
	/// other value leaves the row untouched. The claim flag uses index + 1, so index 1 reads and
	/// writes "keyFish2" or "keyScene2".
	/// </summary>
	public int index;
	public TypeGift type;
	public int coin;
	private LanguageManager languageManager;

	void Start ()
	{
		languageManager = LanguageManager.Instance;
		// Subscribing first lets a language change made by SetLanguage just below refresh this
		// row, and OnDestroy removes the handler so the manager keeps no reference to a destroyed
		// row.
		languageManager.OnChangeLanguage += OnChangeLanguage;
		SetLanguage (PlayerPrefs.GetInt ("Language"));
		button.onClick.AddListener (ClickButton);
	}

	void OnDestroy ()
	{
		LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
	}

	void ShowBegin ()
	{
		
	}

	/// <summary>
	/// Maps the saved language index 0 to 18 to a culture code, and any other index changes
	/// nothing. A missing "Language" key reads as 0 from PlayerPrefs.GetInt, which selects zh-CN.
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
			break;
		}
	}

	/// <summary>
	/// Rebuilds the row for the current language and progress. Each case shows the gift text and
	/// then checks the claim flag. If the flag is 1, it hides the button and lock and whitens the
	/// row's Image. Otherwise it either enables the button when the threshold is met, or shows
	/// progress and greys the button.
	/// </summary>
	public void OnChangeLanguage (LanguageManager thisLanguageManager)
	{
		// Unity's null check is false for an unassigned or destroyed Button, so a row that lost
		// its button ignores the event.
		if (!button) {
			return;
		}
		// Fish thresholds by index are levels 5, 10, 15, 25 and 30. For index 2 at level 7 the
		// button reads "7/10" and stays disabled, and at level 10 it reads "Claim".
		if (type == TypeGift.Fish) {
			switch (index) {
			case 1:
				text.text = thisLanguageManager.GetTextValue ("GiftFish1");
				if (PlayerPrefs.GetInt ("keyFish" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					// The row's own Image, not the button's, turns white to mark a claimed gift.
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					int level = PlayerPrefs.GetInt ("level");
					if (level >= 5) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
					} else {
						textButton.text = level.ToString () + "/5";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						// Greys the button's Image, and the disabled Button component no longer
						// takes clicks.
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 2:
				text.text = thisLanguageManager.GetTextValue ("GiftFish2");
				if (PlayerPrefs.GetInt ("keyFish" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					int level = PlayerPrefs.GetInt ("level");
					if (level >= 10) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
					} else {
						textButton.text = level.ToString () + "/10";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 3:
				text.text = thisLanguageManager.GetTextValue ("GiftFish3");
				if (PlayerPrefs.GetInt ("keyFish" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					int level = PlayerPrefs.GetInt ("level");
					if (level >= 15) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
					} else {
						textButton.text = level.ToString () + "/15";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 4:
				text.text = thisLanguageManager.GetTextValue ("GiftFish4");
				if (PlayerPrefs.GetInt ("keyFish" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					int level = PlayerPrefs.GetInt ("level");
					if (level >= 25) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
					} else {
						textButton.text = level.ToString () + "/25";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 5:
				text.text = thisLanguageManager.GetTextValue ("GiftFish5");
				if (PlayerPrefs.GetInt ("keyFish" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					int level = PlayerPrefs.GetInt ("level");
					if (level >= 30) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
					} else {
						textButton.text = level.ToString () + "/30";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;
			}
		}
		if (type == TypeGift.Screen) {
			System.DateTime now = DateTime.Now;
			// The stored date must match "MM/dd/yyyy HH:mm:ss" exactly. An empty or differently
			// formatted value makes ParseExact throw, and the rest of the refresh does not run.
			DateTime oldDate = System.DateTime.ParseExact (PlayerPrefs.GetString ("keyDayLastPlay"), "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			Debug.Log ("last play time: " + oldDate.ToString ());
			// TimeSpan.Days counts whole days only, so 1 day and 23 hours gives 1, and a last-play
			// time in the future gives a negative count.
			TimeSpan time = now - oldDate;
			Debug.Log ("day chenh lech: " + time.Days.ToString ());
			int days = time.Days;
			// The day count is stored on every Screen refresh, before the switch, whatever the
			// row's index or claim state.
			PlayerPrefs.SetInt ("keyNumberDayGift", days);
			// Row n needs at least n whole days, and the progress text shows days + 1 out of n +
			// 1. For index 3 with days 1 the button reads "2/4", and with days 3 it becomes
			// claimable.
			switch (index) {
			case 1:
				text.text = thisLanguageManager.GetTextValue ("GiftScreen1");
				if (PlayerPrefs.GetInt ("keyScene" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					if (days >= 1) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
						// Writes the same value already stored before the switch.
						PlayerPrefs.SetInt ("keyNumberDayGift", days);
					} else {
						// Counts today as day days + 1, so days 0 reads "1/2" for index 1.
						textButton.text = (days + 1).ToString () + "/2";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 2:
				text.text = thisLanguageManager.GetTextValue ("GiftScreen2");
				if (PlayerPrefs.GetInt ("keyScene" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					if (days >= 2) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
						PlayerPrefs.SetInt ("keyNumberDayGift", days);
					} else {
						textButton.text = (days + 1).ToString () + "/3";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 3:
				text.text = thisLanguageManager.GetTextValue ("GiftScreen3");
				if (PlayerPrefs.GetInt ("keyScene" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					if (days >= 3) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
						PlayerPrefs.SetInt ("keyNumberDayGift", days);
					} else {
						textButton.text = (days + 1).ToString () + "/4";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 4:
				text.text = thisLanguageManager.GetTextValue ("GiftScreen4");
				if (PlayerPrefs.GetInt ("keyScene" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					if (days >= 4) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
						PlayerPrefs.SetInt ("keyNumberDayGift", days);
					} else {
						textButton.text = (days + 1).ToString () + "/5";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;

			case 5:
				text.text = thisLanguageManager.GetTextValue ("GiftScreen5");
				if (PlayerPrefs.GetInt ("keyScene" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					if (days >= 5) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
						PlayerPrefs.SetInt ("keyNumberDayGift", days);
					} else {
						textButton.text = (days + 1).ToString () + "/6";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;
			case 6:
				text.text = thisLanguageManager.GetTextValue ("GiftScreen6");
				if (PlayerPrefs.GetInt ("keyScene" + (index + 1).ToString ()) == 1) {
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					this.gameObject.GetComponent<Image> ().color = Color.white;
				} else {
					if (days >= 6) {
						textButton.text = "Claim";
						button.enabled = true;
						imageTouch.gameObject.SetActive (true);
						PlayerPrefs.SetInt ("keyNumberDayGift", days);
					} else {
						textButton.text = (days + 1).ToString () + "/7";
						button.enabled = false;
						imageTouch.gameObject.SetActive (false);
						button.GetComponent<Image> ().color = Color.grey;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Claims the gift: it sets the flag that OnChangeLanguage reads, shows the effect image, hides
	/// the button and lock, and plays a sound. The row's Image turns white only on the next
	/// refresh.
	/// </summary>
	public void ClickButton ()
	{
		if (type == TypeGift.Fish) {
			// Fish claims re-check the level against the same thresholds as OnChangeLanguage.
			// Below them the shop popup opens instead and no flag is written.
			int level = PlayerPrefs.GetInt ("level");
			switch (index) {
			case 1:
				if (level >= 5) {
					string key = "keyFish" + (index + 1).ToString ();
					PlayerPrefs.SetInt (key, 1);
					imageEffect.gameObject.SetActive (true);
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				} else {
					BackgroundManager.instance.shopPopup.OpenPopup ();
				}
				break;

			case 2:
				if (level >= 10) {
					string key = "keyFish" + (index + 1).ToString ();
					PlayerPrefs.SetInt (key, 1);
					imageEffect.gameObject.SetActive (true);
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				} else {
					BackgroundManager.instance.shopPopup.OpenPopup ();
				}
				break;

			case 3:
				if (level >= 15) {
					string key = "keyFish" + (index + 1).ToString ();
					PlayerPrefs.SetInt (key, 1);
					imageEffect.gameObject.SetActive (true);
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				} else {
					BackgroundManager.instance.shopPopup.OpenPopup ();
				}
				break;

			case 4:
				if (level >= 25) {
					string key = "keyFish" + (index + 1).ToString ();
					PlayerPrefs.SetInt (key, 1);
					imageEffect.gameObject.SetActive (true);
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				} else {
					BackgroundManager.instance.shopPopup.OpenPopup ();
				}
				break;

			case 5:
				if (level >= 30) {
					string key = "keyFish" + (index + 1).ToString ();
					PlayerPrefs.SetInt (key, 1);
					imageEffect.gameObject.SetActive (true);
					button.gameObject.SetActive (false);
					imageLock.gameObject.SetActive (false);
					SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				} else {
					BackgroundManager.instance.shopPopup.OpenPopup ();
				}
				break;
			}
		}
		// Screen claims do not re-check the day count; they depend on OnChangeLanguage having
		// enabled the button only once enough days had passed.
		if (type == TypeGift.Screen) {
			switch (index) {
			case 1:
				string key = "keyScene" + (index + 1).ToString ();
				PlayerPrefs.SetInt (key, 1);
				imageEffect.gameObject.SetActive (true);
				button.gameObject.SetActive (false);
				imageLock.gameObject.SetActive (false);
				SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				break;

			case 2:
				// key was declared in case 1, and a switch shares one scope, so later cases reuse
				// the name but must assign it before use.
				key = "keyScene" + (index + 1).ToString ();
				PlayerPrefs.SetInt (key, 1);
				imageEffect.gameObject.SetActive (true);
				button.gameObject.SetActive (false);
				imageLock.gameObject.SetActive (false);
				SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				break;

			case 3:
				key = "keyScene" + (index + 1).ToString ();
				PlayerPrefs.SetInt (key, 1);
				imageEffect.gameObject.SetActive (true);
				button.gameObject.SetActive (false);
				imageLock.gameObject.SetActive (false);
				SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				break;

			case 4:
				key = "keyScene" + (index + 1).ToString ();
				PlayerPrefs.SetInt (key, 1);
				imageEffect.gameObject.SetActive (true);
				button.gameObject.SetActive (false);
				imageLock.gameObject.SetActive (false);
				SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				break;

			case 5:
				key = "keyScene" + (index + 1).ToString ();
				PlayerPrefs.SetInt (key, 1);
				imageEffect.gameObject.SetActive (true);
				button.gameObject.SetActive (false);
				imageLock.gameObject.SetActive (false);
				SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				break;
			case 6:
				key = "keyScene" + (index + 1).ToString ();
				PlayerPrefs.SetInt (key, 1);
				imageEffect.gameObject.SetActive (true);
				button.gameObject.SetActive (false);
				imageLock.gameObject.SetActive (false);
				SoundEffectsHelper.Instance.MakeEatItem1UpSound ();
				break;
			}
		}
	}
}
