/*
 * Counts the score display up from the last saved score to the current "Score", in steps of 10
 * every 0.02 s. It then saves the final value as "Score prev".
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreWin : MonoBehaviour
{
    public Text textScore;
    private int scoreNow, scorePrev, scoreNext;
    // Use this for initialization
    void Start()
    {

        if (!PlayerPrefs.HasKey("Score prev"))
            PlayerPrefs.SetInt("Score prev", 0);
        scoreNow = PlayerPrefs.GetInt("Score");        
        scoreNext = PlayerPrefs.GetInt("Score prev");

        Debug.Log("score now : " + scoreNow);

        InvokeRepeating("ShowScore", 0.05f, 0.02f);
    }
    void ShowScore()
    {
        if (scoreNext < scoreNow)
        {
            scoreNext = scoreNext + 10;
            textScore.text = scoreNext.ToString();
        }

        // This runs in the same call as the step, so an overshoot is never shown: counting from 0
        // to 35, the 40 is replaced at once by 35.
        if (scoreNext >= scoreNow)
        {
            PlayerPrefs.SetInt("Score prev", scoreNow);
            textScore.text = scoreNow.ToString();
            CancelInvoke("ShowScore");
        }
    }
    void OnDestroy()
    {
        // Saving here keeps the count-up from replaying if the popup closes midway.
        PlayerPrefs.SetInt("Score prev", scoreNow);
        CancelInvoke("ShowScore");
    }
}
