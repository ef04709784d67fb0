using UnityEngine;
using UnityEngine.UI;


public class SetDefaultValueBegin : MonoBehaviour
{
    public bool isShowAllLevel;

    // Use this for initialization
    void Awake()
    {
        // Awake runs before any Start, so these flags are reset on every launch.
        PlayerPrefs.SetInt("StartGoogleAnalytic", 0);//chua gui su kien cho googleanalytic
        PlayerPrefs.SetInt("ShowGoogleLeaderboard", 0);//chua show bang xep hang
        PlayerPrefs.SetInt("ShowButtonBuy", 1);

    }
    void Start()
    {
        if (isShowAllLevel)
        {
            // This overwrites any saved level progress with 40.
            PlayerPrefs.SetInt("level", 40);
        }
    }
}
