/*
 * Runs the level-complete screen. Start wires each button to its handler and, two seconds later,
 * copies GameManager's rate text into the rate popup. OnEnable shows the rate popup only on a
 * fixed list of levels and relabels a scene object named ButtonFace. SetCoinWin turns the player's
 * score into a coin reward, and the share and rewarded-video handlers add bonus coins to the same
 * coin field, so the label shows a running total. Continue loads the scene named after the next
 * level number; other buttons open the map, promo or leaderboard screens or the store page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

public class MenuGameCompleteScript : MonoBehaviour
{
    public int type;
    public Button btMore;
    public Button btContinue;
    public Button btMapinfo;
    public Button btRate;
    public Text textCoin;
    public Button btShare;
    public Button btVideo;
    public GameObject rateObj;
    public Button btRateNow;

    public Button btCloseRatePopup;

    public Button btRank;
    public Button btInvite;
    public Text textRateContent;
    /// <summary>
    /// Coin total shown on this screen. SetCoinWin sets it, and ShareSuccess and the video reward
    /// add to it.
    /// </summary>
    int coin;

    // Use this for initialization
    void Start()
    {
        btMore.onClick.AddListener(ClickMore);
        btContinue.onClick.AddListener(ClickContinue);
        btMapinfo.onClick.AddListener(ClickMapinfo);
        btRate.onClick.AddListener(ClickRate);
        btShare.onClick.AddListener(ClickShare);
        btVideo.onClick.AddListener(ClickVideo);
        btRateNow.onClick.AddListener(ClickRateNow);
        btCloseRatePopup.onClick.AddListener(ClickCloseRatePopup);
        btRank.onClick.AddListener(ClickRank);
        btInvite.onClick.AddListener(ClickInvite);
        // The coroutine is started by its name string, so renaming Wait without changing this
        // string would break it.
        StartCoroutine("Wait");            
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        // Runs two seconds after Start and overwrites whatever OnEnable put in the label. It needs
        // a scene object named Scripts with a GameManager.
        textRateContent.text = GameObject.Find("Scripts").GetComponent<GameManager>().rateText;
    }
    public void SetCoinWin()
    {
        if(GameObject.FindGameObjectWithTag("Player")){
            // Divides the score by ten and truncates toward zero, so a score of 257 gives 25 coins
            // and a score of 9 gives 0. If no object is tagged Player, coin keeps its previous
            // value and that value is still credited below.
            coin= (int)(GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>().scores/10f);
        }
        // Adds the reward to the persistent coin balance before the label is updated.
        CoinManager.instance.UpdateCoin(coin);
        textCoin.text = "+ "+coin.ToString()+" coin";
    }

    void OnEnable()
    {
        // The rate popup appears only when the current level is in CheckLevelShowRate's fixed
        // list.
        if(CheckLevelShowRate()){
            rateObj.SetActive(true);
            textRateContent.text = GameObject.Find("Scripts").GetComponent<GameManager>().rateText;
        }
        if(GameObject.Find("ButtonFace")){
            // Expects child 1 of ButtonFace to carry a Text and child 2 to be the element to hide.
            // A different child order throws or changes the wrong object.
            GameObject.Find("ButtonFace").transform.GetChild(1).GetComponent<Text>().text= "Share";
            GameObject.Find("ButtonFace").transform.GetChild(2).gameObject.SetActive(false);
        }                
    }

    bool CheckLevelShowRate()
    {
        int level= GameObject.Find("Scripts").GetComponent<GameManager>().level;
        // For example, level 15 returns true and level 16 returns false. No level above 40 shows
        // the popup.
        if(level==2 || level== 4 ||level== 7 ||level== 10 ||level== 15 ||level== 20 ||level== 25 ||level== 30 ||level== 35 ||level== 40){
            return true;
        }
        return false;
    }

    public void ClickRank()
    {
        GoogleLeaderboard.instance.OnShowLeaderBoard();
    }
    public void ClickInvite()
    {
        FB.AppRequest(
            "Play funny game with me !",
             null,
             null,
             null,
             null,
             null,
             "Fun Game Fish",
             delegate(IAppRequestResult result) {
        }
        );
    }

    public void ClickRate()
    {
        Application.OpenURL("market://details?id=com.example.fishgame");
        // Saves RatedClick = 1 in PlayerPrefs so the rating click is remembered across restarts.
        PlayerPrefs.SetInt("RatedClick", 1);
        rateObj.SetActive(false);      
    }
    public void ClickCloseRatePopup()
    {
        rateObj.SetActive(false);                 
    }

    void loadLevel()
    {
        // Builds the scene name from the current level plus one, so finishing level 7 loads
        // "Level8". A scene with exactly that name must be in the build.
        int level = GameObject.Find("Scripts").GetComponent<GameManager>().level + 1;
        string nLevel = "Level" + level.ToString();
        Application.LoadLevel(nLevel); 
    }


    public void ClickRateNow()
    {
        Application.OpenURL("market://details?id=com.example.fishgame");
        PlayerPrefs.SetInt("RatedClick", 1);
        rateObj.SetActive(false);
        // Unlike ClickRate, this also saves KeyClickRatePopup, so a press from the popup is
        // recorded separately.
        PlayerPrefs.SetInt("KeyClickRatePopup", 1);                  
    }

    public void ClickContinue()
    {
        loadLevel();
    }

    IEnumerator LoadNextLevel()
    {
        yield return new WaitForSeconds(0.1f);
        loadLevel();
    }

    public void ClickMapinfo()
    {
        // The integer Random.Range excludes its upper bound and returns 0, 1 or 2. Only 1 plays a
        // Unity video, which gives a one-in-three chance before the map scene loads.
        if (Random.Range(0, 3) == 1)
        {
            ShowAdsManager.instance.ShowVideoUnity();
        }
        SceneManager.LoadScene("MapLoading2");        
    }

    public void ClickMore()
    {
        SceneManager.LoadScene("QuangCao");
        // SceneManager.LoadScene finishes the switch on the next frame, so this analytics event is
        // still sent.
        UnityAnalyticsManager.instance.ActionEvent("Click More");
    }

    public void ClickShare()
    {                
        btShare.gameObject.SetActive(false);

    }
    public void ClickVideo()
    {
        // When the reward-ad check fails, the player gets the internet-check popup instead.
        // ShowVideoRewardSuccess runs the same check again before it plays.
        if (ShowAdsManager.instance.CheckShowRewardAds())
        {
            ShowVideoRewardSuccess();
        }
        else
        {
            ShowAdsManager.instance.ShowPopupCheckInternet();
        }
    }

    public void ShareSuccess()
    {
        // The full bonus is added to the displayed total, but only the bonus is credited to the
        // balance. For example, a 25-coin win plus a share bonus B shows 25+B.
        coin += MyConstan.Coin_ShareSuccess;
        CoinManager.instance.UpdateCoin(MyConstan.Coin_ShareSuccess);
        textCoin.text = "Get " + coin.ToString() + " coin";
    }
    public void ShowVideoRewardSuccess()
    {
        if (ShowAdsManager.instance.CheckShowRewardAds())
        {
            // Coins are credited only inside the callback passed to ShowVideoGetCoin, so the
            // reward depends on that callback being invoked.
            ShowAdsManager.instance.ShowVideoGetCoin(delegate
            {
                CoinManager.instance.UpdateCoin(MyConstan.Coin_Video);
                coin += MyConstan.Coin_Video;
                textCoin.text = "Get " + coin.ToString() + " coin";
            });

        }
    }

    public void ClickArchirment()
    {
        // Opens the gift popup through SettingGame's shared instance.
        SettingGame.instance.OpenPopupGift();
    }
}
