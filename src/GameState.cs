/*
 * Holds a score, a life count and a fatal-enemy reference as ScriptableObject data.
 */
using UnityEngine;

public class GameState : ScriptableObject 
{
    public int Score;
    public int Lives;
    public GameObject FatalEnemy;

    private void Awake()
    {
        DontDestroyOnLoad(this);
    }
}
