/*
 * Makes a clickable world-space sprite: a left click on its own collider either opens link and
 * hides the sprite (type 0) or hides its parent (type 1), and any other type does nothing.
 */
using UnityEngine;
public class ImageAd : MonoBehaviour {
	public string link;
	public int type;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		bool clickMouse = Input.GetMouseButtonDown (0);
		if (clickMouse) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector2 p1 = new Vector2 (mousePos.x, mousePos.y);
			if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (p1)) {
				switch (type) {
				case 0:
					Application.OpenURL (link);
					this.gameObject.SetActive (false);
					break;
				case 1:
					transform.parent.gameObject.SetActive (false);
					break;
				}
				}
				
			}
		}
}
