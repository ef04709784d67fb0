/*
 * Lets the player pick which fish to play. Ownership flags for eight keys and the current choice
 * live in PlayerPrefs, and the first Start seeds them with only the first fish owned. Choosing an
 * owned fish activates it; an unowned one is bought if coins allow, otherwise the shop opens.
 * After a successful pick the popup hides itself and PopUpFishAbleEat.AddToPlayer runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopupChooseFish : MonoBehaviour
{


    public GameObject[] fishPlayers;
    public int[] pricesFish;
    // Use this for initialization
    void Start()
    {
        SetFirst();
    }
    //check xem đây là lân đầu chạy app hay không
    void SetFirst()
    {
        //key fish choi
        if (!PlayerPrefs.HasKey("keyFishIndexNow"))
            PlayerPrefs.SetInt("keyFishIndexNow", 0);
        // keyFish1 starts at 1, so a new player already owns fish 0, which is also the default in
        // keyFishIndexNow. Keys that already exist are never overwritten.
        if (!PlayerPrefs.HasKey("keyFish1"))
            PlayerPrefs.SetInt("keyFish1", 1);
        if (!PlayerPrefs.HasKey("keyFish2"))
            PlayerPrefs.SetInt("keyFish2", 0);
        if (!PlayerPrefs.HasKey("keyFish3"))
            PlayerPrefs.SetInt("keyFish3", 0);
        if (!PlayerPrefs.HasKey("keyFish4"))
            PlayerPrefs.SetInt("keyFish4", 0);
        if (!PlayerPrefs.HasKey("keyFish5"))
            PlayerPrefs.SetInt("keyFish5", 0);
        if (!PlayerPrefs.HasKey("keyFish6"))
            PlayerPrefs.SetInt("keyFish6", 0);
        if (!PlayerPrefs.HasKey("keyFish7"))
            PlayerPrefs.SetInt("keyFish7", 0);
        if (!PlayerPrefs.HasKey("keyFish8"))
            PlayerPrefs.SetInt("keyFish8", 0);

    }
    public void Close()
    {

        // Reactivates the fish saved as current, so closing without a choice keeps the last pick.
        // The stored index must lie within fishPlayers.
        fishPlayers[PlayerPrefs.GetInt("keyFishIndexNow")].SetActive(true);
        FindObjectOfType<PopUpFishAbleEat>().AddToPlayer();
    }
    public void ChooseFish(int index)
    {
        // The button index is zero-based while the keys start at 1: index 2 reads keyFish3.
        string nameKeyFish = "keyFish" + (index + 1);
        //Neu co danh sach nay
        if (PlayerPrefs.GetInt(nameKeyFish) == 1)
        {
            //Kiem tra neu co co san trong list
            fishPlayers[index].SetActive(true);
            PlayerPrefs.SetInt("keyFishIndexNow", index);
            this.gameObject.SetActive(false);
            FindObjectOfType<PopUpFishAbleEat>().AddToPlayer();
        }
        else if (CoinManager.instance.coin >= pricesFish[index])
        {
            CoinManager.instance.UpdateCoin(-pricesFish[index]);
            PlayerPrefs.SetInt(nameKeyFish, 1);
            PlayerPrefs.SetInt("keyFishIndexNow", index);
            fishPlayers[index].SetActive(true);
            this.gameObject.SetActive(false);
            FindObjectOfType<PopUpFishAbleEat>().AddToPlayer();
        }
        else
        {
            // With too few coins nothing is saved, and this popup stays open while the shop is
            // shown.
            BackgroundManager.instance.shopPopup.OpenPopup();
        }
    }
}
