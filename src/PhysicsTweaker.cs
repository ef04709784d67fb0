using UnityEngine;

/// <summary>
/// Reapplies the global 3D gravity every frame; Physics2D gravity is not touched.
/// </summary>
public class PhysicsTweaker : MonoBehaviour {
	/// <summary>
	/// This script should be in the scene of every level. It allows each level to have
	/// a separate, adjustable gravity, without the need for anything more than just
	/// adding this script.
	/// </summary>

	//	'MyGravity' is the adjustable gravity.
	public Vector3 MyGravity;

	// Update is called once per frame
	void Update () {
		
		Physics.gravity = MyGravity;
	}
}
