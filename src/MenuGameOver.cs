/*
 * Runs the game-over screen. Start wires the buttons, hides the coin label and shows the
 * skip-level offer only for saved levels 4 to 39. Accepting the skip spends coins, raises the
 * saved level and loads that level's scene; if coins are short, it opens the shop instead. Retry
 * reloads the active scene. No and Menu go to the map or start scene, with a one-in-three chance
 * of a video ad first. Video and share rewards add to a local coin total and reveal the label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using Facebook.Unity;

public class MenuGameOver : MonoBehaviour
{
    public int type;
    public Button btYes;
    public Button btNo;
    public Button btMenu;
    public Button btShare;
    public Button btVideo;
    public Button btInvite;
    public Text textCoin;
    public Image imageTextGameOver;
    /// <summary>
    /// Running total of reward coins for this screen. It starts at 0 whenever the component is
    /// created.
    /// </summary>
    int coin;
    public GameObject popupSkipLevel;
    public Button btYesSkipLevel;
    public Button btNoSkipLevel;
    // Use this for initialization
    void Start()
    {
        btYes.onClick.AddListener(ClickYes);
        btNo.onClick.AddListener(ClickNo);
        btMenu.onClick.AddListener(ClickMenu);
        btShare.onClick.AddListener(ClickShare);
        btVideo.onClick.AddListener(ClickVideo);
        btInvite.onClick.AddListener(ClickInvite);
        // Stays hidden until a reward arrives; ClickVideo and ShareSuccess turn it on.
        textCoin.gameObject.SetActive(false);
        btYesSkipLevel.onClick.AddListener(ClickYesSkipLevel);
        btNoSkipLevel.onClick.AddListener(ClickNoSkipLevel);
        
        // Both bounds are strict: saved levels 4 through 39 show the popup, while 3 or 40 hide it.
        // A missing key reads as 0, so a fresh install hides it.
        if (PlayerPrefs.GetInt("level") < 40 && PlayerPrefs.GetInt("level")>3)
        {
            popupSkipLevel.SetActive(true);
        }
        else
        {
            popupSkipLevel.SetActive(false);
        }
    }

    public void ClickNoSkipLevel()
    {
        popupSkipLevel.SetActive(false);
    }
    public void ClickYesSkipLevel()
    {
        // Having exactly the unlock price is enough to skip.
        if (CoinManager.instance.coin >= MyConstan.Coin_Unlock)
        {    
            // The level is incremented before the name is built, so saved level 12 becomes 13 and
            // "Level13" loads. Coins are deducted before the load call.
            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
            string nameLevel = "Level" + PlayerPrefs.GetInt("level").ToString();
            CoinManager.instance.UpdateCoin(-MyConstan.Coin_Unlock);
            SceneManager.LoadScene(nameLevel);
            // Still sent, because LoadScene only completes on the next frame.
            UnityAnalyticsManager.instance.ActionEvent("UnLock Next Level");                     
           
        }
        else
        {
            BackgroundManager.instance.shopPopup.OpenPopup();
        }
    }

    public void ClickVideo()
    {
        if (ShowAdsManager.instance.CheckShowRewardAds())
        {
            ShowAdsManager.instance.ShowVideoGetCoin(delegate
            {
                CoinManager.instance.UpdateCoin(MyConstan.Coin_Video);
                textCoin.gameObject.SetActive(true);
                coin += MyConstan.Coin_Video;
                // Each watched video adds again, so two videos show twice the video bonus.
                textCoin.text = "you get " + coin.ToString() + " coin";
            });
        }
        else
        {
            ShowAdsManager.instance.ShowPopupCheckInternet();
        }
    }
    public void ClickShare()
    {        
        btShare.gameObject.SetActive(false);

    }
    public void ShareSuccess()
    {
        textCoin.gameObject.SetActive(true);
        // Unlike ClickVideo, this changes only the displayed total and does not call
        // CoinManager.UpdateCoin.
        coin += MyConstan.Coin_ShareSuccess;
        textCoin.text = "get " + coin.ToString() + " coin";
    }
    public void ClickYes()
    {
        // Reloading the active scene by name restarts the level from its initial scene state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);                 
    }

    IEnumerator ReloadScene()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ClickNo()
    {
        // Same one-in-three roll as ClickMenu: Range(0, 3) yields 0, 1 or 2.
        if (Random.Range(0, 3) == 1)
        {
            ShowAdsManager.instance.ShowVideoUnity();
        }
        SceneManager.LoadScene("MapLoading2");                    
    }
    public void ClickMenu()
    {
        if (Random.Range(0, 3) == 1)
        {
            ShowAdsManager.instance.ShowVideoUnity();
        }
        SceneManager.LoadScene("Begin");        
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
}
