/*
 * Ten public Make methods each pass one Inspector-assigned clip to MakeSound, which reads the
 * sound-effects preference from PlayerPrefs on every call, so a changed setting applies from the
 * next sound on. Other scripts reach the component through the static Instance that Awake sets.
 */
using UnityEngine;

/// <summary>
/// Plays each sound effect once through this object's AudioSource when "sound_fx" is on (1).
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {
	public static SoundEffectsHelper Instance;
	public AudioClip gameWinSound;
	public AudioClip gameLoseSound;
	public AudioClip thaCaXuongNuocSound;
	public AudioClip dopMoiCaSound;
	public AudioClip biDopSound;
	public AudioClip bienHinhSound;
	public AudioClip dopMoiItemSound;
	public AudioClip eatItemUpSpeedSound;
	public AudioClip eatItem1UpSound;
	public AudioClip buttonSound;

	void Awake () {
		// The last instance to wake replaces any earlier one in this static reference.
		Instance = this;
	}

	public void MakeGameWinSound () { MakeSound (gameWinSound); }
	public void MakeGameLoseSound () { MakeSound (gameLoseSound); }
	public void MakeThaCaXuongNuocSound () { MakeSound (thaCaXuongNuocSound); }
	public void MakeDopMoiCaSound () { MakeSound (dopMoiCaSound); }
	public void MakeBiDopSound () { MakeSound (biDopSound); }
	public void MakeBienHinhSound () { MakeSound (bienHinhSound); }
	public void MakeDopMoiItemSound () { MakeSound (dopMoiItemSound); }
	public void MakeEatItemUpSpeedSound () { MakeSound (eatItemUpSpeedSound); }
	public void MakeEatItem1UpSound () { MakeSound (eatItem1UpSound); }
	public void MakeButtonSound () { MakeSound (buttonSound); }

	private void MakeSound (AudioClip clip) {
		// PlayOneShot lets clips overlap on the one AudioSource instead of cutting each other off.
		if (PlayerPrefs.GetInt (MyConstan.Key_SoundFx) == MyConstan.Value_sound_fx_on)
			GetComponent<AudioSource> ().PlayOneShot (clip);
	}
}
