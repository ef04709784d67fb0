using UnityEngine;

/// <summary>
/// The oyster: NgocScript sets type 1 when its pearl is taken; after delay the pearl comes back
/// (type -1).
/// </summary>
public class TraiNewScript : MonoBehaviour {
	public int type;
	public GameObject pearl;
	public float delay = 5f;
	private bool waiting;

	void Update () {
		if (type == 1 && !waiting) {
			waiting = true;
			Invoke ("BringPearlBack", delay);
		}
	}

	void BringPearlBack () {
		waiting = false;
		type = -1;
		// NgocScript's Update only runs while the pearl is active, so it is reactivated here.
		pearl.SetActive (true);
	}
}
