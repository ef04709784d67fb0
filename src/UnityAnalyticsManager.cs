/*
 * Forwards event names to Analytics.CustomEvent with no event data; scripts reach it through the
 * static instance set in Awake and call ActionEvent or one of four fixed-name wrappers.
 */
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's custom events to Unity Analytics.
/// </summary>
public class UnityAnalyticsManager : MonoBehaviour {
	public static UnityAnalyticsManager instance;

	void Awake () {
		instance = this;
	}

	public void ActionEvent (string name) {
		Analytics.CustomEvent (name);
	}

	public void ClickTutorial () {
		ActionEvent ("Click Tutorial");
	}

	public void ClickRate () {
		ActionEvent ("Click Rate");
	}

	public void ShowAdsRewardVideo () {
		ActionEvent ("Show Ads Reward Video");
	}

	public void ShowAdsVideo () {
		ActionEvent ("Show Ads Video");
	}
}
