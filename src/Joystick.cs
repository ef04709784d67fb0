using UnityEngine;

/// <summary>
/// The on-screen stick: position is the offset of touch 0 from center (screen pixels) divided by
/// radius, each axis clamped to -1..1; zero while nothing touches.
/// </summary>
public class Joystick : MonoBehaviour {
	public Vector2 position;
	public Vector2 center;
	public float radius = 100f;

	void Update () {
		position = Vector2.zero;
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				position = new Vector2 (Mathf.Clamp ((touch.position.x - center.x) / radius, -1f, 1f),
					Mathf.Clamp ((touch.position.y - center.y) / radius, -1f, 1f));
		}
	}
}
