/*
 * Drives one level's end conditions by polling the player every 0.2 seconds of game time or a
 * little more. Each poll decides a win, a tienCa finish or a loss, then saves score and level
 * progress to PlayerPrefs and opens the matching popups, ads and leaderboard submission. Start
 * applies the saved language, stretches the background to the screen and launches the polling
 * loop. A win runs ShowPopupWin, then ShowAds after three seconds, then ShowPopupComplete. A loss
 * either offers an ad for an extra life or shows game over. The shared endGame flag lets a win or
 * final loss be acted on only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using SmartLocalization;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// This scene's level number; Check raises saved progress only when it equals the stored
    /// "level" value.
    /// </summary>
    public int level = 0;
    public bool isWin = false;
    /// <summary>
    /// Set once a win or final loss is handled; every branch of Check requires it to be false.
    /// </summary>
    public bool endGame = false;
    /// <summary>
    /// Score the player's HealthScript must reach before either win branch applies.
    /// </summary>
    public int maxScores;
    public GameObject popUpGameOver;
    public GameObject popupShowAdGetLife;
    public GameObject popUpGameComplete;
    public GameObject tienCa;
    /// <summary>
    /// Extra-life ad offers left in this scene; starting at 2, the third time lives reach zero goes
    /// straight to game over.
    /// </summary>
    private int numberGetLife = 2;
    public GameObject myAds;
    /// <summary>
    /// Set when tienCa is released; later polls keep waiting for it to reach its end position.
    /// </summary>
    public bool isTienCa = false;
    /// <summary>
    /// Saved level is incremented only while below this, so it can rise to at most 40.
    /// </summary>
    private int maxLevel = 40;
    /// <summary>
    /// Guards the level increment so one scene advances saved progress by at most one step.
    /// </summary>
    bool upLevel = false;

    public string rateText = "If you enjoy using this game, please rate for us. Thanks for your support!";
    private string rateUrl = "market://details?id=com.velneto.fisheatfish";
    LanguageManager languageManager;

    // Use this for initialization
    void Start () {
        languageManager = LanguageManager.Instance;
        languageManager.OnChangeLanguage += OnChangeLanguage;
        // PlayerPrefs returns 0 for a missing key, so a first run selects index 0 in SetLanguage.
        SetLanguage(PlayerPrefs.GetInt("Language"));
        GameObject.Find("Sounds").GetComponent<SoundScript>().SetBeginSound();
        // Starts the chain BeginCheckEndGame, then Wait, then Check, which restarts itself for the
        // life of this component.
        StartCoroutine("BeginCheckEndGame");
        screenRatio = (float)Screen.width / Screen.height;
        targetRatio = 1.7791667f;
        // Example: a 2:1 screen gives 2 / 1.7791667 ≈ 1.124, making the background about 12%
        // wider; a 1920x1080 screen gives about 1.0.
        float multiplier = screenRatio / targetRatio;
        // GameObject.Find returns null when no active object has that name, so scenes without the
        // background skip scaling.
        if(GameObject.Find ("BachGround")){
            GameObject.Find ("BachGround").transform.localScale = new Vector3 (sizeDefault*multiplier, 1f, 1f); 
        }
    }
    /// <summary>
    /// The screen can't be read from a field initializer, so Start and SetSizeCamera read the
    /// ratio from the current screen.
    /// </summary>
    float screenRatio;
    float targetRatio = 1.7791667f;
    float sizeDefault = 1f;

    /// <summary>
    /// Repeats Start's background scaling after a 0.1 second delay, reading the screen size again
    /// at that moment.
    /// </summary>
    IEnumerator SetSizeCamera(){
        yield return new WaitForSeconds (0.1f);
        screenRatio = (float)Screen.width / Screen.height;
        targetRatio = 1.7791667f;
        float multiplier = screenRatio / targetRatio;
        if(GameObject.Find ("BachGround")){
            GameObject.Find ("BachGround").transform.localScale = new Vector3 (sizeDefault*multiplier, 1f, 1f); 
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so while Check holds Time.timeScale at 0 for the extra-life
    /// popup, polling pauses until time resumes.
    /// </summary>
    IEnumerator Wait(){
        yield return new WaitForSeconds (0.1f);
        Check ();    
        StartCoroutine ("BeginCheckEndGame");
    }

    /// <summary>
    /// Unsubscribes so the language manager stops calling into this destroyed component.
    /// </summary>
    void OnDestroy(){
        LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
    }

    IEnumerator BeginCheckEndGame(){
        yield return new WaitForSeconds (0.1f);
        StartCoroutine ("Wait");
    }

    /// <summary>
    /// Indexes outside 0 to 18 fall to the default case and leave the current language unchanged.
    /// </summary>
    void SetLanguage(int index) {
        switch (index) {
            case 0:
                LanguageManager.Instance.ChangeLanguage(@"zh-CN");
                break;
            case 1:
                LanguageManager.Instance.ChangeLanguage(@"da");
                break;
            case 2:
                LanguageManager.Instance.ChangeLanguage(@"nl");
                break;
            case 3:
                LanguageManager.Instance.ChangeLanguage(@"en");
                break;
            case 4:
                LanguageManager.Instance.ChangeLanguage(@"fr");
                break;
            case 5:
                LanguageManager.Instance.ChangeLanguage(@"de");
                break;
            case 6:
                LanguageManager.Instance.ChangeLanguage(@"hi-IN");
                break;
            case 7:
                LanguageManager.Instance.ChangeLanguage(@"id");
                break;
            case 8:
                LanguageManager.Instance.ChangeLanguage(@"it-IT");
                break;
            case 9:
                LanguageManager.Instance.ChangeLanguage(@"ja-JP");
                break;
            case 10:
                LanguageManager.Instance.ChangeLanguage(@"ko");
                break;
            case 11:
                LanguageManager.Instance.ChangeLanguage(@"ms");
                break;
            case 12:
                LanguageManager.Instance.ChangeLanguage(@"no");
                break;
            case 13:
                LanguageManager.Instance.ChangeLanguage(@"pt");
                break;
            case 14:
                LanguageManager.Instance.ChangeLanguage(@"ru");
                break;
            case 15:
                LanguageManager.Instance.ChangeLanguage(@"es");
                break;
            case 16:
                LanguageManager.Instance.ChangeLanguage(@"th-TH");
                break;
            case 17:
                LanguageManager.Instance.ChangeLanguage(@"tr");
                break;
            case 18:
                LanguageManager.Instance.ChangeLanguage(@"vi");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Keeps the rate prompt text in the newly selected language.
    /// </summary>
    public void OnChangeLanguage(LanguageManager thisLanguageManager) {
        rateText = thisLanguageManager.GetTextValue("textRatePopup");
    }

    IEnumerator ShowPopupComplete(){
        yield return new WaitForSeconds (0.2f);
        popUpGameComplete.SetActive (true);
        popUpGameComplete.GetComponent<Animator> ().SetBool ("show", true);
        GameObject.Find ("WinPopup").SetActive (false);
        ShowMyAds ();
        ShowScoreWin ();
        // The saved level is read after Check may have advanced it, so finishing level 4 for the
        // first time (saved 4 becomes 5) opens the gift popup.
        int lv = PlayerPrefs.GetInt ("level");
        if (lv == 5 || lv == 10 || lv == 15 || lv == 25 || lv == 30) {
            SettingGame.instance.OpenPopupGift ();
        }
    }

    void ShowScoreWin(){
        RectTransform canvasRect = GameObject.Find ("Canvas").GetComponent<Canvas> ().GetComponent<RectTransform> ();
        GameObject effectWin = Instantiate(Resources.Load("UI/PanelYourScoreWin", typeof(GameObject))) as GameObject;
        if (GameObject.Find ("Canvas").GetComponent<Canvas> ()) {
            // Passing false keeps the prefab's local layout values rather than its world position;
            // sibling index 2 fixes its draw order among the canvas children.
            effectWin.transform.SetParent (GameObject.Find ("Canvas").GetComponent<Canvas> ().transform,false);
            effectWin.transform.SetSiblingIndex (2);
        }
    }

    void ShowPopupWin(){
        if (GameObject.Find ("WinPopup")) {
            GameObject.Find ("WinPopup").GetComponent<Animator> ().SetBool ("show", true);
        }
        SoundEffectsHelper.Instance.MakeGameWinSound();
        AddEffectWin ();
        // The full-screen ad and completion popup follow three seconds later through ShowAds.
        Invoke ("ShowAds", 3f);
	}
    void AddEffectWin(){
        // The particle is placed at the camera's x and y with z 0 and removed after 9 seconds.
        GameObject effectWin = Instantiate(Resources.Load("Praticles/PraticleWin", typeof(GameObject))) as GameObject;
        if (GameObject.Find ("Main Camera")) {
            effectWin.transform.position = new Vector2 (GameObject.Find ("Main Camera").transform.position.x, GameObject.Find ("Main Camera").transform.position.y);
        }
        Destroy(effectWin, 9f);
    }
    void ShowAds(){
        // The full-screen ad is skipped on levels where IsLevelShowRatePopup is true, but the
        // completion popup starts either way.
        if (!IsLevelShowRatePopup()) {
            ShowAdsManager.instance.ShowAdsFull ();
        }
        StartCoroutine ("ShowPopupComplete");
    }
    void ShowGameOver(){
        popUpGameOver.SetActive (true);
        ShowMyAdsLose ();
    }

   
    /// <summary>
    /// With score at or above maxScores, fewer than 3 lives wins at once, while exactly 3 lives
    /// releases tienCa and waits until its x reaches maxX minus 1. With more than 3 lives, neither
    /// win branch applies.
    /// </summary>
    void Check(){
        if (!GameObject.FindGameObjectWithTag ("Player"))
            return;
        if (GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores >= maxScores && GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript>().lifes < 3 && !endGame) {
            ShowPopupWin ();
            if(GameObject.FindGameObjectWithTag ("Player") && !endGame){
               // Adds this level's score to the saved running total that SetScoreEndGame submits.
               int data =  GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores +  PlayerPrefs.GetInt ("Score");
                PlayerPrefs.SetInt("Score", data);
            }
            // Example: finishing level 5 with saved level 5 stores 6; replaying level 3 with saved
            // level 6 changes nothing.
            if (PlayerPrefs.GetInt ("level") < maxLevel && !upLevel) {
                if( PlayerPrefs.GetInt ("level") == level){
                    upLevel = true;
                    PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
                }
            }

            endGame = true;
            SetScoreEndGame ();
        } else if (GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores >= maxScores &&
            GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().lifes == 3 && !endGame) {
            tienCa.SetActive (true);
            isTienCa = true;
            if (tienCa.transform.position.x >= tienCa.GetComponent<TienCaScript> ().maxX - 1f) {
                ShowPopupWin ();
                if(GameObject.FindGameObjectWithTag ("Player") && !endGame){
                    int data =  GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores +  PlayerPrefs.GetInt ("Score");
                    PlayerPrefs.SetInt("Score", data);
                }
                if (PlayerPrefs.GetInt ("level") < maxLevel && !upLevel) {
                    if( PlayerPrefs.GetInt ("level") == level){
                        upLevel = true;
                        PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
                    }
                }

                endGame = true;
                SetScoreEndGame ();
            }
        }
        // Once tienCa is released, later polls test only its position, whatever the current score
        // or lives.
        if (isTienCa && !endGame) {
            if (tienCa.transform.position.x >= tienCa.GetComponent<TienCaScript> ().maxX - 1f) {
                ShowPopupWin ();
                if(GameObject.FindGameObjectWithTag ("Player") && !endGame){
                    int data =  GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores +  PlayerPrefs.GetInt ("Score");
                    PlayerPrefs.SetInt("Score", data);
                }
                if (PlayerPrefs.GetInt ("level") < maxLevel && !upLevel) {
                    if( PlayerPrefs.GetInt ("level") == level){
                        upLevel = true;
                        PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
                    }  
                }

                endGame = true;
                SetScoreEndGame ();
            }
        }
		// While offers remain and NoAds is not 1, the game freezes behind the extra-life popup
		// without setting endGame, so lives are tested again after time resumes.
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent <HealthScript> ().lifes <= 0 && !endGame) {
            Debug.Log("key noads: " +  PlayerPrefs.GetInt("NoAds"));
            SoundEffectsHelper.Instance.MakeGameLoseSound();
            if (PlayerPrefs.GetInt("NoAds") != 1 && numberGetLife > 0) {
                numberGetLife--;
                popupShowAdGetLife.SetActive(true);
                Time.timeScale = 0;
            }
            else {
                endGame = true;
                ShowGameOver();
            }
        }
	}

    void SetScoreEndGame(){
        // Score was already saved with this level added, so it is the leaderboard value as it is.
        int scoreCurrent = PlayerPrefs.GetInt ("Score");
        // Coins are awarded through MenuGameCompleteScript before the running total goes to the
        // leaderboard.
        FindObjectOfType<MenuGameCompleteScript> ().SetCoinWin ();

        GoogleLeaderboard.instance.OnAddScoreToLeaderBorad (scoreCurrent);
	}
    void ShowPopupRate(){
        if (PlayerPrefs.GetInt ("Rate") == 0) {
        }
    }
    bool IsLevelShowRatePopup(){
        // Reads level from the GameManager on the "Scripts" object rather than from this
        // instance's field.
        int level = GameObject.Find ("Scripts").GetComponent<GameManager> ().level;
        if (level == 2 || level == 4 || level == 7 || level == 10|| level == 15 || level == 20|| level == 25|| level == 30 || level == 35) {
            return true;
        }
        return false;
    }
    public void ShowMyAds(){
        if (GameObject.Find ("Bg_Score")) {
            GameObject.Find ("Bg_Score").SetActive (false);
        }
    }
    public void ShowMyAdsLose(){
        if (GameObject.Find ("Bg_Score")) {
            GameObject.Find ("Bg_Score").SetActive (false);
        }
        // Walks fixed child indexes of the game-over popup, so reordering its children changes
        // which objects get hidden and relabeled.
        popUpGameOver.transform.GetChild (1).GetChild (4).GetChild (2).gameObject.SetActive (false);
        popUpGameOver.transform.GetChild (1).GetChild (4).GetChild (1).gameObject.GetComponent<Text> ().text = "Share";
    }
    }
