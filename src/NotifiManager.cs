/*
 * Keeps a single persistent manager that schedules local Android notifications and translates
 * their text. Awake keeps the first instance across scene loads and destroys any later copy. Start
 * subscribes to language changes and applies the saved language. It then schedules two
 * notifications, 4 hours and 23 hours ahead, using whatever title and content hold at that moment.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using SmartLocalization;
using System;

public class NotifiManager : MonoBehaviour {

	public static NotifiManager Instance 
	{
		get;
		private set;
	}

	private SmartLocalization.LanguageManager languageManager;
	/// <summary>
	/// Default texts, kept whenever the current language has no non-empty titleNotifi or
	/// contentNotifi value.
	/// </summary>
	string title = "Fish Hungry !";
	string content = "Your fish is hungry, play now !";
	void Awake () 
	{
		// A later duplicate removes itself; Instance keeps pointing to the first.
		if (Instance != null) 
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	void Start () 
	{
		languageManager = LanguageManager.Instance;

		languageManager.OnChangeLanguage += OnChangeLanguage;
		SetLanguage(PlayerPrefs.GetInt(MyConstan.Key_Language));

		// Both calls run after SetLanguage, so they use the translated text when the language
		// provided one; 240 minutes is 4 hours.
		NotificationManager.SendWithAppIcon (TimeSpan.FromMinutes(240), title, content, new Color(0,0.6f,1), NotificationIcon.Message);
		NotificationManager.SendWithAppIcon (TimeSpan.FromHours(23), title, content, new Color(0,0.6f,1), NotificationIcon.Message);
	}

	void SetLanguage(int index)
	{
		// Same table as MySocial.SetLanguage, but any other index, including a negative one,
		// selects English.
		switch(index)
		{
		case 0:
			LanguageManager.Instance.ChangeLanguage ("zh-CN");
			break;
		case 1:
			LanguageManager.Instance.ChangeLanguage("da");
			break;
		case 2:
			LanguageManager.Instance.ChangeLanguage("nl");
			break;
		case 3:
			LanguageManager.Instance.ChangeLanguage("en");
			break;
		case 4:
			LanguageManager.Instance.ChangeLanguage("fr");
			break;
		case 5:
			LanguageManager.Instance.ChangeLanguage("de");
			break;
		case 6:
			LanguageManager.Instance.ChangeLanguage("hi-IN");
			break;
		case 7:
			LanguageManager.Instance.ChangeLanguage("id");
			break;
		case 8:
			LanguageManager.Instance.ChangeLanguage("it-IT");
			break;
		case 9:
			LanguageManager.Instance.ChangeLanguage("ja-JP");
			break;
		case 10:
			LanguageManager.Instance.ChangeLanguage("ko");
			break;
		case 11:
			LanguageManager.Instance.ChangeLanguage("ms");
			break;
		case 12:
			LanguageManager.Instance.ChangeLanguage("no");
			break;
		case 13:
			LanguageManager.Instance.ChangeLanguage("pt");
			break;
		case 14:
			LanguageManager.Instance.ChangeLanguage("ru");
			break;
		case 15:
			LanguageManager.Instance.ChangeLanguage("es");
			break;
		case 16:
			LanguageManager.Instance.ChangeLanguage("th-TH");
			break;
		case 17:
			LanguageManager.Instance.ChangeLanguage("tr");
			break;
		case 18:
			LanguageManager.Instance.ChangeLanguage("vi");
			break;
		default:
			LanguageManager.Instance.ChangeLanguage("en");
			break;
		}
	}

	public void OnChangeLanguage(LanguageManager thisLanguageManager)
	{

		// An empty lookup keeps the current text, which starts as the defaults above.
		if (languageManager.GetTextValue ("titleNotifi")!= string.Empty)
			title = languageManager.GetTextValue ("titleNotifi");
		if (languageManager.GetTextValue ("contentNotifi")!= string.Empty)
			content = languageManager.GetTextValue ("contentNotifi");
	}
}
