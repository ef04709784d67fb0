using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The component of every popup prefab opened by PopupOpener; its close button removes it.
/// </summary>
public class Popup : MonoBehaviour {
	public Button btClose;

	void Awake () {
		btClose.onClick.AddListener (Close);
	}

	public void Open () {
		gameObject.SetActive (true);
	}

	public void Close () {
		Destroy (gameObject);
	}
}
