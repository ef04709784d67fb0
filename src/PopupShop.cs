/*
 * Wires the shop's buttons to their actions on Start. The video button plays a rewarded ad through
 * ShowAdsManager, and each purchase button forwards to the Purchaser singleton. The restore button
 * is wired but hidden from the start.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopupShop : MonoBehaviour
{
    public Button btVideo,bt5000, bt12000, bt25000, bt100000, btUnlockScene,btUnlockFish, btUnlockRestore;

    // Use this for initialization
    void Start()
    {       
        btVideo.onClick.AddListener(ClickVideo);
        bt5000.onClick.AddListener(ClickBuy5000);
        bt12000.onClick.AddListener(ClickBuy12000);
        bt25000.onClick.AddListener(ClickBuy25000);
        bt100000.onClick.AddListener(ClickBuy100000);
        btUnlockScene.onClick.AddListener(ClickBuyUnlockScene);
        btUnlockFish.onClick.AddListener(ClickBuyUnlockFish);
        btUnlockRestore.onClick.AddListener(ClickRestore);
        // It is hidden only after its listener is added, so showing it later needs no further
        // setup.
        btUnlockRestore.gameObject.SetActive(false);
    }

    public void ClickVideo() {
        // When no rewarded ad can be shown, the player gets the check-internet popup instead, and
        // no coins are added.
        if (ShowAdsManager.instance.CheckShowRewardAds())
        {
            // The 100 coins are credited once the video was watched to the end.
            ShowAdsManager.instance.ShowVideoGetCoin(delegate
            {
                CoinManager.instance.UpdateCoin(MyConstan.Coin_Video);
            });
        }
        else
        {
            ShowAdsManager.instance.ShowPopupCheckInternet();
        }
    }
    public void ClickBuy5000()
    {
        // The buy handlers only forward; any coins or unlocks come from Purchaser, not from this
        // class.
        CompleteProject.Purchaser.instance.Buy5000();
    }
    public void ClickBuy12000()
    {
        CompleteProject.Purchaser.instance.Buy12000();
    }
    public void ClickBuy25000()
    {
        CompleteProject.Purchaser.instance.Buy25000();
    }
    public void ClickBuy100000()
    {
        CompleteProject.Purchaser.instance.Buy100000();
    }
    public void ClickBuyUnlockScene()
    {
        CompleteProject.Purchaser.instance.BuyUnlockScene();
    }
    public void ClickBuyUnlockFish()
    {
        CompleteProject.Purchaser.instance.BuyUnlockFish();
    }
    public void ClickRestore()
    {
        CompleteProject.Purchaser.instance.RestorePurchases();
    }
}
