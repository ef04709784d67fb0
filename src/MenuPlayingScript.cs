/*
 * In-game pause button. A left click on this object's 2D collider plays a button sound if effects
 * are on. If time is running and GameManager reports the game has not ended, it also sets
 * timeScale to 0 and shows the pause popup.
 */
using UnityEngine;

public class MenuPlayingScript : MonoBehaviour
{
    public bool isPause;
    public GameObject pausePopUp;

    private float time;
    private float timeRemoveAd;
    
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Makes play start at normal speed even if a previous scene left time frozen.
        Time.timeScale = 1;

    }
	// Update is called once per frame
	void Update ()
    {
        // Accumulates scaled delta time, so the count stops while the game is paused.
        time += Time.deltaTime;        

        bool clickMouse = Input.GetMouseButtonDown(0);
        if (clickMouse == true)
        {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 v2 = new Vector2(v.x, v.y);
            if (this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
                {
                    SoundEffectsHelper.Instance.MakeButtonSound();
                }
                // The timeScale check stops a second pause while already paused, and endGame
                // blocks pausing after the game ends.
                if (Time.timeScale > 0 && GameObject.Find("Scripts").GetComponent<GameManager>().endGame==false)
                {
                    Time.timeScale = 0;
                    pausePopUp.SetActive(true);
                }
            }
        }
	}
    
}
