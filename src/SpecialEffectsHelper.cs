using UnityEngine;

/// <summary>
/// Shows the bubbles effect where a fish is eaten.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour {
	public static SpecialEffectsHelper Instance;
	public GameObject bubblesEffect;
	public float effectTime = 2f;

	void Awake () {
		Instance = this;
	}

	public void BotDopMoi (Vector3 position) {
		GameObject effect = Instantiate (bubblesEffect);
		effect.transform.position = position;
		Destroy (effect, effectTime);
	}
}
