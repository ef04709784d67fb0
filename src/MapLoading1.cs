/*
 * Backs one level button on the map: Start shows the label and a lock overlay for level. A click
 * loads the scene "Level" plus the number once the saved level reaches it, and opens the unlock
 * popup otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MapLoading1 : MonoBehaviour {
	public int level;
	public GameObject btUnCheck;
	public GameObject loadingLevel;
	public Text textLevel;
	public Button button;
	// Use this for initialization
	void Start () {
		// A missing "level" key reads as 0, so level 1 starts unlocked.
		if (PlayerPrefs.GetInt ("level") == 0)
			PlayerPrefs.SetInt ("level", 1);
		if (btUnCheck) {
			if (PlayerPrefs.GetInt ("level") < level)
				btUnCheck.SetActive (true);
			else
				btUnCheck.SetActive (false);
		}
		if(textLevel)
			textLevel.text = level.ToString ();
		if (button) {
			button.onClick.AddListener (ClickButton);
		}
	}
	void ShowPopupUnlock(){
		GameObject.Find ("MenuMapLevel").GetComponent<MenuMapLevel> ().ShowPopupUnlock ();
	}
	public void ClickButton(){
		if (PlayerPrefs.GetInt ("level") >= level) {
			string loadingLevelName = "Level" + level.ToString ();
			SceneManager.LoadScene (loadingLevelName);
		} else
			ShowPopupUnlock ();
	}
	public void clickBack(){
		SceneManager.LoadScene ("Begin");
	}
}
