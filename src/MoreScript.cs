using UnityEngine;

/// <summary>
/// Behaviour with empty Start and Update; attaching it has no effect.
/// </summary>
public class MoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
