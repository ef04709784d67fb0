using UnityEngine;

/// <summary>
/// A bomb (tag "bomb"); HealthScript shows its effect when it hits the player.
/// </summary>
public class Bomb : MonoBehaviour {
	public GameObject effectPrefab;
	public float effectTime = 2f;

	public void AddEffectBomb () {
		GameObject effect = Instantiate (effectPrefab);
		effect.transform.position = transform.position;
		Destroy (effect, effectTime);
	}
}
