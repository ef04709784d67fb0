/*
 * Shows one fish slot as unlocked ("Play") or locked with its price from PopupChooseFish. Clicks
 * go to PopupChooseFish.ChooseFish with this slot's index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonChooseFish : MonoBehaviour
{
    public Button bt;
    public Text priceText;
    public Image lockImage;

    public int index;

    void Start()
    {
        Show();
        bt.onClick.AddListener(Click);
    }

    private void Show()
    {
        // Keys are 1-based: index 0 reads keyFish1, and a stored 1 means unlocked.
        if(PlayerPrefs.GetInt("keyFish" + (index + 1)) == 1)
        {
            lockImage.gameObject.SetActive(false);
            priceText.text = "Play";
        } else {
            lockImage.gameObject.SetActive(true);
            priceText.text = FindObjectOfType<PopupChooseFish>().pricesFish[index].ToString();
        }
    }

    public void Click()
    {
        FindObjectOfType<PopupChooseFish>().ChooseFish(index);
    }
}
