/*
 * Makes a sprite act as a menu button. Each left click is tested against the sprite's own 2D
 * collider, and numberButton picks the action: 0 loads Begin, 1 loads MapLoading2, 2 quits, and 3
 * or 4 do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuMapLoading : MonoBehaviour
{
    public int numberButton;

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
            // Converts the click to world space and drops z. The test passes only when the single
            // collider that OverlapPoint returns there is this object's own.
            Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 v2 = new Vector2(v.x, v.y);
            if (this.GetComponent<Collider2D>() == Physics2D.OverlapPoint(v2))
            {                
                switch(numberButton)
                {
                    case 0:
                        Application.LoadLevel("Begin");
                        break;
                    case 1:
                        Application.LoadLevel("MapLoading2");                        
                        break;
                    case 2:
                        Application.Quit();
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                }                
                
            }
        }
	}

    
}
