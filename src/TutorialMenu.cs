/*
 * Drives a paged tutorial screen and its localized labels. Next and Prev step indexNow through the
 * images array, clamped at both ends, and ShowImage shows only the selected page; Back loads the
 * "Begin" scene. Two buttons open and close a language list panel. Start reads the saved
 * "Language" index from PlayerPrefs, sets the flag icon from the language scroll view, subscribes
 * OnChangeLanguage to LanguageManager and then calls SetLanguage, so the change event fills the
 * labels. OnDestroy removes that subscription.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialMenu : MonoBehaviour
{
    public int indexNow;
    public GameObject scrollViewLanguage;
    public GameObject[] images;
    public Button nextBtn, prevBtn, backBtn, btSetLanguage, btClose;

    public Text textPlayHome;
    public Text textOptionHome;
    public Text textNoAdsHome;
    public Text textSocialHome;
    public Text textGameCenterHome;
    public Text textMoreHome;
    public Text textRateHome;

    public Text textChooseLevel;
    public Text textUnlockAll;

    public Text textTouchControl;
    public Text textJoystickControl;
    public Text textSensorControl;
    public Text textNumberLife;
    public Text textScoreGamePlay;
    public Text textPauseButton;
    public Text textChooseControlButton;
    public Text textFishAbleEat;
    public Text textMermaid;
    public Text textOptionGamePause;

    public Text textOptionScene;

    /// <summary>
    /// Cached in Start to subscribe the handler, while OnDestroy unsubscribes through
    /// LanguageManager.Instance instead.
    /// </summary>
    LanguageManager languageManager;

    void Start()
    {
        nextBtn.onClick.AddListener(ClickNext);
        prevBtn.onClick.AddListener(ClickPrev);
        backBtn.onClick.AddListener(ClickBack);

        btSetLanguage.onClick.AddListener(ClickShowLanguage);
        btClose.onClick.AddListener(ClickClose);

        // GameObject.Find needs an object named exactly "ScrollVewLanguage". The same saved index
        // picks the flag sprite, so iconFlags[i] is shown for the language of case i in
        // SetLanguage, and GetInt returns 0 when nothing is saved.
        btSetLanguage.image.sprite = GameObject.Find("ScrollVewLanguage").gameObject.GetComponent<DynamicScrollView>().iconFlags[PlayerPrefs.GetInt("Language")];


        // Starts with the language list hidden and indexNow on the first page.
        ClickClose();
        indexNow = 0;

        languageManager = LanguageManager.Instance;
        // Subscribing before SetLanguage lets a change event raised by the call below reach
        // OnChangeLanguage.
        languageManager.OnChangeLanguage += OnChangeLanguage;

        SetLanguage(PlayerPrefs.GetInt("Language"));
    }

    void OnDestroy()
    {
        // Removes the handler so the LanguageManager singleton stops calling into this destroyed
        // menu.
        LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
    }

    /// <summary>
    /// Maps the saved list position to a culture code, for example 3 to "en" and 9 to "ja-JP". A
    /// value outside 0–18 falls to default and leaves the current language unchanged.
    /// </summary>
    private void SetLanguage(int index)
    {
        switch (index)
        {
            case 0:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("zh-CN");
                break;
            case 1:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("da");
                break;
            case 2:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("nl");
                break;
            case 3:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
                break;
            case 4:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("fr");
                break;
            case 5:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("de");
                break;
            case 6:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("hi-IN");
                break;
            case 7:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("id");
                break;
            case 8:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("it-IT");
                break;
            case 9:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("ja-JP");
                break;
            case 10:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("ko");
                break;
            case 11:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("ms");
                break;
            case 12:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("no");
                break;
            case 13:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("pt");
                break;
            case 14:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("ru");
                break;
            case 15:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("es");
                break;
            case 16:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("th-TH");
                break;
            case 17:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("tr");
                break;
            case 18:
                SmartLocalization.LanguageManager.Instance.ChangeLanguage("vi");
                break;
            default:
                break;
        }
    }


    public void ClickShowLanguage()
    {
        scrollViewLanguage.SetActive(true);
    }

    public void ClickClose()
    {
        scrollViewLanguage.SetActive(false);
    }

    /// <summary>
    /// Reads each label's text by a key equal to its field name. The home option, more, rate and
    /// pause labels are not assigned here and keep their existing text.
    /// </summary>
    public void OnChangeLanguage(LanguageManager thisLanguageManager)
    {
        textPlayHome.text = thisLanguageManager.GetTextValue("textPlayHome");
        textNoAdsHome.text = thisLanguageManager.GetTextValue("textNoAdsHome");
        textSocialHome.text = thisLanguageManager.GetTextValue("textSocialHome");
        textGameCenterHome.text = thisLanguageManager.GetTextValue("textGameCenterHome");

        textChooseLevel.text = thisLanguageManager.GetTextValue("textChooseLevel");
        textUnlockAll.text = thisLanguageManager.GetTextValue("textUnlockAll");

        textTouchControl.text = thisLanguageManager.GetTextValue("textTouchControl");
        textJoystickControl.text = thisLanguageManager.GetTextValue("textJoystickControl");
        textSensorControl.text = thisLanguageManager.GetTextValue("textSensorControl");
        textNumberLife.text = thisLanguageManager.GetTextValue("textNumberLife");
        textScoreGamePlay.text = thisLanguageManager.GetTextValue("textScoreGamePlay");
        textChooseControlButton.text = thisLanguageManager.GetTextValue("textChooseControlButton");
        textFishAbleEat.text = thisLanguageManager.GetTextValue("textFishAbleEat");
        textMermaid.text = thisLanguageManager.GetTextValue("textMermaid");
        textOptionGamePause.text = thisLanguageManager.GetTextValue("textOptionGamePause");
        textOptionScene.text = thisLanguageManager.GetTextValue("textOptionScene");
    }


    /// <summary>
    /// Stops at the last page: with 5 images, indexNow rises to 4 and further clicks just redraw
    /// page 4.
    /// </summary>
    public void ClickNext()
    {
        if (indexNow < images.Length - 1)
        {
            indexNow++;
        }

        ShowImage();
    }

    /// <summary>
    /// Clamps at 0, so on the first page a click only redraws page 0.
    /// </summary>
    public void ClickPrev()
    {
        if (indexNow > 0)
        {
            indexNow--;
        }

        ShowImage();
    }

    public void ClickBack()
    {
        // The scene name must match a scene in the build settings for LoadScene to find it.
        SceneManager.LoadScene("Begin");
    }

    /// <summary>
    /// Hides every page, then shows the one at indexNow; with an empty images array that index is
    /// out of range.
    /// </summary>
    private void ShowImage()
    {
        for (int i = 0; i < images.Length; i++)
        {
            images[i].SetActive(false);
        }

        images[indexNow].SetActive(true);
    }
}
