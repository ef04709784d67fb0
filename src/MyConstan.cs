/*
 * Holds the game's shared constants: store links, ad and product identifiers, PlayerPrefs key
 * names, the player tag, and the numeric codes saved under some of those keys. Every member is a
 * const, so callers read the values without needing an instance of this component.
 */
using UnityEngine;

public class MyConstan : MonoBehaviour {

	public const string nameGame = "Big Fish Eat Small Fish";
	public const string linkAppAll = "https://play.google.com/store/apps/developer?id=evbevik";
	public const string linkApp = "https://play.google.com/store/apps/details?id=com.velneto.fisheatfish";
	public const string rateLinkApp = "market://details?id=com.velneto.fisheatfish";
	public const string faceAppID = "YOUR_FACEBOOK_APP_ID";
	public const string noAdsProductID = "com.soldenia.fishfrenzy.RemoveAds";

	public const string IDUnityAds = "YOUR_UNITY_ADS_GAME_ID";
	public const string zoneUnityAdReward = "rewardedVideoZone";

	public const string DeviceIDSamsungS4Toan = "6D40FF51D2F2C07282C83036C72D14A1";
	public const string testIdDeviceVietAnh = "EA0BE8FA6165B06DDBF1302ED73F1409";
	public const string testIdDeviceHuaweiZenrin = "F0B109568EBFE38250F20742D2595C3E";
	public const string deviceIdIpad = "978e91fb7ea4365ef0f99ee85be0bfce";

	/// <summary>
	/// These are the stored PlayerPrefs key names, so renaming one stops values already saved under
	/// the old name from being read.
	/// </summary>
	public const string Key_NoAds = "NoAds";
	public const string Key_Unlock = "unlock";
	public const string Key_Rate = "Rate";
	public const string Key_Score = "Score";
	/// <summary>
	/// The space is part of the stored key.
	/// </summary>
	public const string Key_Score_Prev = "Score prev";
	public const string Key_SoundFx = "sound_fx";
	public const string Key_Music_Bg = "music_bg";
	/// <summary>
	/// This spelling is the stored key and must stay as it is.
	/// </summary>
	public const string Key_TypeController = "typeControler";
	public const string Key_Is_Google_Analytic = "StartGoogleAnalytic";
	public const string Key_Show_Google_Leaderboard = "ShowGoogleLeaderboard";
	public const string Key_Show_Buy_Button = "ShowButtonBuy";
	public const string Key_Language = "Language";
	public const string Key_Coin = "coin";
	public const string Key_Best_Score = "Key_Best_Score";
	public const string KeyLevel = "level";

	//Tag
	public const string TagPlayer = "Player";

	//Value
	public const int Value_sound_fx_on = 1;
	/// <summary>
	/// On is 1 and off is 2, so an unset key, which GetInt reads as 0, matches neither value.
	/// </summary>
	public const int Value_sound_fx_off = 2;

	public const int Value_music_bg_on = 1;
	public const int Value_music_bg_off = 2;

	/// <summary>
	/// These codes are stored under Key_TypeController; here too 0 matches none of them.
	/// </summary>
	public const int Value_TypeController_Touch = 1;
	public const int Value_TypeController_Sensor = 2;
	public const int Value_TypeController_GamePad = 3;
	
	/// <summary>
	/// Coin amounts for sharing, watching a video and unlocking.
	/// </summary>
	public const int Coin_ShareSuccess = 100;
	public const int Coin_Video = 100;
	public const int Coin_Unlock = 1000;

	//Map
	public const string keySceneIndexNow = "keySceneIndexNow";
	/// <summary>
	/// Scene keys run from 1 to 9.
	/// </summary>
	public const string keyScene1 = "keyScene1";
	public const string keyScene2 = "keyScene2";
	public const string keyScene3 = "keyScene3";
	public const string keyScene4 = "keyScene4";
	public const string keyScene5 = "keyScene5";
	public const string keyScene6 = "keyScene6";
	public const string keyScene7 = "keyScene7";
	public const string keyScene8 = "keyScene8";
	public const string keyScene9 = "keyScene9";
    
	//Fish
	public const string keyFishIndexNow = "keyFishIndexNow";
	/// <summary>
	/// Fish keys run from 1 to 8, one fewer than the scene keys.
	/// </summary>
	public const string keyFish1 = "keyFish1";
	public const string keyFish2 = "keyFish2";
	public const string keyFish3 = "keyFish3";
	public const string keyFish4 = "keyFish4";
	public const string keyFish5 = "keyFish5";
	public const string keyFish6 = "keyFish6";
	public const string keyFish7 = "keyFish7";
	public const string keyFish8 = "keyFish8";
    
	//Gift
	public const string keyNumberDayGift = "keyNumberDayGift";
	public const string keyDayLastPlay = "keyDayLastPlay";

    //PopUp rate
    public const string KeyClickRatePopup = "KeyClickRatePopup";
}
