/*
 * Clickable promo sprite. A left click on its own 2D collider opens the URL in link and logs an
 * analytics event; Back returns to Begin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPopUpQuangCao : MonoBehaviour
{
    public string link;
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        bool clickMouse = Input.GetMouseButtonDown(0);
        if (clickMouse == true)
        {
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 v2 = new Vector2(v.x, v.y);
            if (this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {
                // link is set per instance in the inspector, so each promo object can open a
                // different page.
                Application.OpenURL(link);
                UnityAnalyticsManager.instance.ActionEvent("Click link others app");
            }
        }
	}

    public void Back()
    {
        Application.LoadLevel("Begin");
    }
}
