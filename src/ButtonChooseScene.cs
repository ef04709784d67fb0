/*
 * Shows a background scene slot with its price from BackgroundManager. Clicking a locked slot
 * calls UnlockScene and, on success, sets indexBgNow; clicking an unlocked slot selects it
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonChooseScene : MonoBehaviour
{
    public Button bt;
    public Image imageLock;
    public Text priceText;

    public GameObject selectImage;

    public int index;
    bool isUnlock;

    void Start()
    {
        bt.onClick.AddListener(Click);
        priceText.text = BackgroundManager.instance.prices[index].ToString();

        // The saved key is 1-based (index 0 reads keyScene1), and only a stored 1 hides the lock.
        if (PlayerPrefs.GetInt("keyScene" + (index + 1)) == 1)
        {
            isUnlock = true;
            imageLock.gameObject.SetActive(false);
        }
    }

    void ShowBegin()
    {
    }

    public void Click()
    {
        if(isUnlock == false)
        {
            // When UnlockScene returns false, isUnlock stays false, so the next click tries again.
            if (BackgroundManager.instance.UnlockScene(index))
            {
                imageLock.gameObject.SetActive(false);
                selectImage.SetActive(true);
                isUnlock = true;
                BackgroundManager.instance.indexBgNow = index;
            }
        } else {
            selectImage.SetActive(true);
            BackgroundManager.instance.indexBgNow = index;
        }
    }
}
