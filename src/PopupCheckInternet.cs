/*
 * Localises the no-internet popup's message. On Start it subscribes to SmartLocalization's
 * language-change event and reapplies the language stored in PlayerPrefs. Each change then writes
 * the textPopupCheckInternet entry into the text field. OnDestroy removes the subscription so a
 * destroyed popup is not called on later changes.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
public class PopupCheckInternet : MonoBehaviour
{
    public UnityEngine.UI.Text text;

    //Thêm thư viện quản lý Ngôn ngữ
    private LanguageManager languageManager;
    // Use this for initialization
    void Start()
    {
        //Quan ly Ngon ngu
        languageManager = SmartLocalization.LanguageManager.Instance;
        // Đăng ký gọi hàm OnLanguageChanged mỗi lần chuyển ngôn ngữ.
        languageManager.OnChangeLanguage += OnChangeLanguage;
        // A missing "Language" key reads as 0, which selects zh-CN. The handler is attached just
        // above, so it is already in place when this call changes the language.
        SetLanguage(PlayerPrefs.GetInt("Language"));
    }
    void OnDestroy()
    {
        LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
    }
    //Kiem So trả về key đã save trên app
    void SetLanguage(int index)
    {
        // This is the same index-to-code table as ScrollItem.SetLanguage, which saves the index,
        // so the two must list codes in the same order. Values outside 0–18 match no case and keep
        // the current language.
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
    //Cập nhập lại dữ liệu khi thay đổi ngôn ngữ
    public void OnChangeLanguage(LanguageManager thisLanguageManager)
    {
        // An empty lookup leaves the text already shown in place instead of blanking it. The
        // handler reads the cached languageManager, not its argument.
        if (languageManager.GetTextValue("textPopupCheckInternet") != string.Empty)
        {
            text.text = languageManager.GetTextValue("textPopupCheckInternet");
        }
    }
}
