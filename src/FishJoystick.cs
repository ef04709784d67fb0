using UnityEngine;

/// <summary>
/// On the Player: moves the fish by the on-screen stick ("typeControler" 3) or by the device's
/// tilt ("typeControler" 2), until the game ends. Touch control (1) is FishPlayerScript's.
/// </summary>
public class FishJoystick : MonoBehaviour {
	public Joystick joystick;
	public float speed = 5f;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.Find ("Scripts").GetComponent<GameManager> ();
	}

	void Update () {
		if (gameManager.endGame)
			return;
		int type = PlayerPrefs.GetInt (MyConstan.Key_TypeController);
		Vector2 move;
		if (type == MyConstan.Value_TypeController_GamePad)
			move = joystick.position;
		else if (type == MyConstan.Value_TypeController_Sensor)
			move = new Vector2 (Input.acceleration.x, Input.acceleration.y);
		else
			return;
		Vector3 p = transform.position;
		transform.position = new Vector3 (p.x + move.x * speed * Time.deltaTime, p.y + move.y * speed * Time.deltaTime, p.z);
	}
}
