using UnityEngine;

/// <summary>
/// The Game Center leaderboard (iOS) through Unity's Social API.
/// </summary>
public class GameCenter : MonoBehaviour {
	public static GameCenter instance;

	void Awake () {
		instance = this;
	}

	public void showLeaderboard () {
		Social.localUser.Authenticate (success => { if (success) Social.ShowLeaderboardUI (); });
	}
}
