/*
 * Spawns a copy of popupPrefab under the scene object named Canvas and calls Open on its Popup
 * component.
 */
using UnityEngine;

public class PopupOpener : MonoBehaviour {
    public GameObject popupPrefab;

    protected Canvas m_canvas;

    protected void Start()
    {
        m_canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
    }
    public virtual void OpenPopup()
    {

        GameObject popup = Instantiate(popupPrefab);

        popup.SetActive(true);
        popup.transform.localScale = new Vector3(1, 1, 1);
        if (!m_canvas)
            m_canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        // Passing false for worldPositionStays keeps the prefab's local layout. Just above, the
        // canvas is looked up again if the cached one is missing.
        popup.transform.SetParent(m_canvas.transform, false);
        popup.GetComponent<Popup>().Open();
    }
	
}
