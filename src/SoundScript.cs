using UnityEngine;

/// <summary>
/// Background music on "Sounds": the AudioSource of this object.
/// </summary>
public class SoundScript : MonoBehaviour {

	/// <summary>
	/// Plays the music when "music_bg" is on (1), else stops it.
	/// </summary>
	public void SetBeginSound () {
		AudioSource music = GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt (MyConstan.Key_Music_Bg) == MyConstan.Value_music_bg_on)
			music.Play ();
		else
			music.Stop ();
	}
}
