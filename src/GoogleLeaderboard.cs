using System;
using UnityEngine;

/// <summary>
/// The Google Play leaderboard through Unity's Social API; signs the player in when needed.
/// </summary>
public class GoogleLeaderboard : MonoBehaviour {
	public static GoogleLeaderboard instance;
	public string leaderboardID = "leaderboard_best_score";

	void Awake () {
		instance = this;
	}

	public void OnAddScoreToLeaderBorad (int score) {
		SignIn (() => Social.ReportScore (score, leaderboardID, success => Debug.Log ("Score reported: " + success)));
	}

	public void OnShowLeaderBoard () {
		SignIn (Social.ShowLeaderboardUI);
	}

	void SignIn (Action then) {
		if (Social.localUser.authenticated)
			then ();
		else
			Social.localUser.Authenticate (success => { if (success) then (); });
	}
}
