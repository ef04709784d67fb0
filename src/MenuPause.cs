/*
 * Pause popup buttons. Continue restores timeScale to 1 and hides the popup, Back restores time
 * and loads MapLoading2 with a one-in-three video ad roll, and Option swaps the pause popup for
 * the options popup while time stays stopped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuPause : MonoBehaviour
{
    public int type;
    public GameObject popupOption;
    public GameObject popupPause;
    public Button btContinue,btBack,btOption;

    // Use this for initialization
    void Start()
    {
        btContinue.onClick.AddListener(ClickContinue);
        btBack.onClick.AddListener(ClickBack);
        btOption.onClick.AddListener(ClickOption);
    }

    public void ClickContinue()
    {
        // Undoes the timeScale = 0 set by MenuPlayingScript when it paused.
        Time.timeScale = 1;
        popupPause.SetActive(false);
    }


    public void ClickBack()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MapLoading2");
        // The integer roll yields 0, 1 or 2, and only 1 shows the ad.
        if (Random.Range(0, 3) == 1)
        {
            ShowAdsManager.instance.ShowVideoAdsUnity();
        }
    }


    public void ClickOption()
    {
        popupPause.SetActive(false);
        popupOption.SetActive(true);
    }


}
