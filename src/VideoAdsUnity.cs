/*
 * Shows Unity Ads after initialising the service on Start. ShowVideoGetCoin prefers the
 * rewardedVideoZone placement and falls back to the default one. It credits MyConstan.Coin_Video
 * through CoinManager only when the viewer finishes. ShowRewardedAd plays the same zone but only
 * logs the outcome.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class VideoAdsUnity : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }
    public void ShowAds()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void ShowVideoGetCoin()
    {
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            // The 100 coins are credited once the video was watched to the end.
            Advertisement.Show("rewardedVideoZone", new ShowOptions { resultCallback = GetCoinResult });
            UnityAnalyticsManager.instance.ShowAdsRewardVideo();
        }
        else if (Advertisement.IsReady())
        {
            // A null placement asks for the default one. It shares GetCoinResult, so coins still
            // come only from a finished view; just the analytics call differs.
            Advertisement.Show(null, new ShowOptions { resultCallback = GetCoinResult });
            UnityAnalyticsManager.instance.ShowAdsVideo();
        }
    }
    private void GetCoinResult(ShowResult result)
    {
        // Skipped and Failed results give nothing.
        if (result == ShowResult.Finished)
            CoinManager.instance.UpdateCoin(MyConstan.Coin_Video);
    }
    public void ShowRewardedAd()
    {
        // Unlike ShowVideoGetCoin, this has no fallback to the default placement. When the zone is
        // not ready, only a log line is written.
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = RewardedAdShowResult };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
            Debug.Log(string.Format("Ads not ready for zone '{0}'", "rewardedVideoZone"));
        }
    }

    // Implement a function for acting on the value returned from the callback:
    private void RewardedAdShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
