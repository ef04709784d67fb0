/*
 * Keeps the share caption in the current language and starts the share actions. Start subscribes
 * to language changes and then applies the saved language index, so the change that SetLanguage
 * makes reaches OnChangeLanguage. OnDestroy removes the handler again. Each screenshot coroutine
 * waits for the end of the frame, copies the whole screen into an RGB24 texture and destroys it.
 */
using UnityEngine;
using System.Collections;
using SmartLocalization;

public class MySocial : MonoBehaviour {
	public Texture2D shareTexture;
	private LanguageManager languageManager;
	private string captionShareText;
	// Use this for initialization
	void Awake () {

	}

	void Start(){
		
		languageManager = LanguageManager.Instance;
		
		// Subscribing before SetLanguage means the change it makes updates captionShareText.
		languageManager.OnChangeLanguage += OnChangeLanguage;
		// An unset key reads as 0 and selects zh-CN; any index outside 0 to 18 leaves the language
		// as it is.
		SetLanguage(PlayerPrefs.GetInt(MyConstan.Key_Language));
	}

	void OnDestroy(){
		// Removing the handler stops the language manager from calling back into a destroyed
		// component.
		LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
	}

	void SetLanguage(int index)
	{
		// Index-to-culture table in the same order as NotifiManager.SetLanguage, which differs
		// only in falling back to English.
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
			break;
		}
	}

	public void OnChangeLanguage(LanguageManager thisLanguageManager)
	{
		
		// The caption is looked up from the language just applied, under the key textShareSocial.
		captionShareText = thisLanguageManager.GetTextValue ("textShareSocial");
	}
	
	public void ShareText () {
		
	}

	public void ShareScreehshot()
	{
		
		StartCoroutine (PostScreenshot ());
	}

	public void ShareImage()
	{
	}

	public void TwitterShare()
	{

	}
	
	public void ShareMail()
	{
	}
	
	public void InstaShare()
	{
		
	}

	public void GoogleShare()
	{
		if(PlayerPrefs.GetInt(MyConstan.Key_Is_Google_Analytic)==1){
		}

         string shareText = captionShareText + MyConstan.linkApp;
	}
	
	public void ShareFB () {
		StartCoroutine (PostFBScreenshot ());
	}

	IEnumerator PostScreenshot()
	{
		
		// ReadPixels has to run after the frame is rendered, which is why each capture first waits
		// for WaitForEndOfFrame.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		// Read screen contents into the texture
		tex.ReadPixels( new Rect(0f, 0f, width, height), 0, 0 );
		tex.Apply();
		Destroy (tex);


	}

	public void postTwitter()
	{
		if(PlayerPrefs.GetInt(MyConstan.Key_Is_Google_Analytic)==1){
		}
		StartCoroutine (PostTwitterScreenshot ());
	}
	
	public void postFace()
	{
		// The Facebook share uses FacebookManager's link share, not a screenshot.
		FacebookManager.instance.ShareLink ();
	}

	IEnumerator PostTwitterScreenshot()
	{
		
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		// Read screen contents into the texture
		tex.ReadPixels( new Rect(0f, 0f, width, height), 0, 0 );
		tex.Apply();
		int level=0;
		string Caption;
		if (GameObject.Find ("Scripts") != null) {
			level=GameObject.Find ("Scripts").GetComponent<GameManager> ().level + 1;
			Caption = "Big fish eat small fish : https://play.google.com/store/apps/details?id=com.velneto.fisheatfish";
		} else {
			Caption = "Big fish eat small fish : https://play.google.com/store/apps/details?id=com.velneto.fisheatfish";
		}
		Destroy (tex);

	}

	IEnumerator PostFBScreenshot()
	{
		
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		// Read screen contents into the texture
		tex.ReadPixels( new Rect(0f, 0f, width, height), 0, 0 );
		tex.Apply();
		// This requires an object named Scripts with a GameManager; without it Find returns null
		// and the call throws.
		int level=GameObject.Find ("Scripts").GetComponent<GameManager> ().level + 1;
		// languageManager is only assigned in Start, so this coroutine relies on Start having run.
		string Caption = languageManager.GetTextValue ("textShareSocial") + MyConstan.linkApp;
		Destroy (tex);
	}

}
