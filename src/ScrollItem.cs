/*
 * Backs one row of the language list. Clicking it stores the row's index under the "Language"
 * preference and switches SmartLocalization to the matching culture code. It then puts that row's
 * flag sprite on the language button of the Tutorial or Begin scene and hides the list. index must
 * match the row's position, since it selects both the culture and the flag in
 * DynamicScrollView.iconFlags.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.SceneManagement;
public class ScrollItem : MonoBehaviour
{
    public Text indexText;
    public Button buttonSetLanguage;
    public int index;
    public Image iconFlag;
    public Language language;
    public DynamicScrollView dynamicScrollView;
    // Use this for initialization
    //bắt các sự kiện của Button
    void Start()
    {
        // Added once, so a row enabled again still runs one click.
        buttonSetLanguage.onClick.AddListener(CLickSetLanguage);
    }
    /// <summary>
    /// PopupCheckInternet maps the stored index back through its own copy of this table on its next
    /// Start, so both tables must keep the same order.
    /// </summary>
    public void CLickSetLanguage()
    {
        PlayerPrefs.SetInt("Language", index);
        SetLanguage(index);
        // Only the Tutorial and Begin scenes get a flag update. In any other scene the language
        // still changes and the list still closes.
        if (SceneManager.GetActiveScene().name == "Tutorial"){
            GameObject.Find("Camera").gameObject.GetComponent<TutorialMenu>().btSetLanguage.image.sprite = GameObject.Find("ScrollVewLanguage").gameObject.GetComponent<DynamicScrollView>().iconFlags[index];
        }
        else if (SceneManager.GetActiveScene().name == "Begin")
        {
            GameObject.Find("ButtonSetLanguage").gameObject.GetComponent<Button>().image.sprite = GameObject.Find("ScrollVewLanguage").gameObject.GetComponent<DynamicScrollView>().iconFlags[index];
        }
        // GameObject.Find sees only active objects, so the list is read for its flags before it is
        // hidden here. After this call, a second Find by that name would return null.
        GameObject.Find("ScrollVewLanguage").gameObject.SetActive(false);
    }
    void SetLanguage(int index)
    {
        // Index 0 is also what a missing "Language" key reads as. Indexes outside 0–18 leave the
        // language as it was.
        switch (index)
        {
            case 0: LanguageManager.Instance.ChangeLanguage("zh-CN"); break;
            case 1: LanguageManager.Instance.ChangeLanguage("da"); break;
            case 2: LanguageManager.Instance.ChangeLanguage("nl"); break;
            case 3: LanguageManager.Instance.ChangeLanguage("en"); break;
            case 4: LanguageManager.Instance.ChangeLanguage("fr"); break;
            case 5: LanguageManager.Instance.ChangeLanguage("de"); break;
            case 6: LanguageManager.Instance.ChangeLanguage("hi-IN"); break;
            case 7: LanguageManager.Instance.ChangeLanguage("id"); break;
            case 8: LanguageManager.Instance.ChangeLanguage("it-IT"); break;
            case 9: LanguageManager.Instance.ChangeLanguage("ja-JP"); break;
            case 10: LanguageManager.Instance.ChangeLanguage("ko"); break;
            case 11: LanguageManager.Instance.ChangeLanguage("ms"); break;
            case 12: LanguageManager.Instance.ChangeLanguage("no"); break;
            case 13: LanguageManager.Instance.ChangeLanguage("pt"); break;
            case 14: LanguageManager.Instance.ChangeLanguage("ru"); break;
            case 15: LanguageManager.Instance.ChangeLanguage("es"); break;
            case 16: LanguageManager.Instance.ChangeLanguage("th-TH"); break;
            case 17: LanguageManager.Instance.ChangeLanguage("tr"); break;
            case 18: LanguageManager.Instance.ChangeLanguage("vi"); break;
        }
    }
    
}
