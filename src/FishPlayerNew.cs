/*
 * Moves the player fish from the first touch. The drag since the previous frame sets a direction
 * of fixed length, which is translated at speed while touch control is selected and the game
 * hasn't ended. A raised speed is divided back down once its timer runs out. A change of
 * horizontal direction between frames turns the fish 180 degrees about Y and swaps the body and
 * head collider offsets, and entering or leaving a trigger tagged "Sua" sets or clears stopMove.
 */
using UnityEngine;

public class FishPlayerNew : MonoBehaviour {
    Vector3 positionPrev;
    Vector3 positionNext;
    public bool quayDau;

    public Vector2 taget;

    public Vector2 velocity;
    public Vector2 deriction;
    /// <summary>
    /// World point of the touch in the previous frame, which is the start of the next drag delta;
    /// Start seeds it with the fish position.
    /// </summary>
    public Vector2 origin;

    public float speed;
    public float centerDauXXuoi;
    public float centerDauXNguoc;
    public float centerXXuoi;

    public float centerXNguoc;
    public int maxScore;
    public bool stopMove;
    public bool stopMoveTouch;
    public GameObject joyStick;
    public float timeUpSpeed = 8f;
    public bool isUpSpeed = false;

    private Vector2 touchPosition;
    private GameManager gameManager;
    private Transform touchPointTransform;
    private GameObject dauGameObject;

    private void Awake()
    {
        gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
        dauGameObject = gameObject.transform.Find("dau").gameObject;

        if (GameObject.Find("touchPoint"))
        {
            touchPointTransform = GameObject.Find("touchPoint").transform;
        }
    }

    // Use this for initialization
    void Start () {
        // Both facings end up with the same offsets, because the reversed values are overwritten
        // with the forward ones here.
        centerDauXNguoc = centerDauXXuoi;
        centerXNguoc = centerXXuoi;
        transform.position = new Vector3(transform.position.x, transform.position.y, -1);
        positionPrev = transform.position;
        // The inspector value is scaled once at start, e.g. 5 becomes 8.
        speed = speed * 1.6f;
        origin = transform.position;
    }
	
	// Update is called once per frame
	void Update () {

        // The timer only counts down. The division by 1.5 happens once, on the first frame after
        // the timer reaches zero with isUpSpeed set, e.g. speed 12 becomes 8.
        if(timeUpSpeed > 0)
        {
            timeUpSpeed -= Time.deltaTime;
        }
        else if(isUpSpeed)
        {
            isUpSpeed = false;
            speed = speed / 1.5f;
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 touchWorldPoint = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));

            if (touch.phase == TouchPhase.Began)
            {
                if(PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
                {
                    joyStick.SetActive(false);
                }
            }

            // Only Moved frames update the direction, so a finger held still keeps the last
            // direction and the fish keeps going until the touch ends or is cancelled.
            if(touch.phase == TouchPhase.Moved)
            {
                deriction = new Vector2(touchWorldPoint.x - origin.x, touchWorldPoint.y - origin.y);
                
                // A move of 0.015 units or less on both axes counts as no drag. A larger move
                // keeps its angle at length 2, e.g. (0.3, 0.4) becomes (1.2, 1.6).
                if (Mathf.Abs(deriction.x) > 0.015f || Mathf.Abs(deriction.y) > 0.015f)
                {
                    deriction.Normalize();
                    deriction = deriction * 2f;
                }
                else
                {
                    deriction = Vector2.zero;
                }
            }

            if(touch.phase == TouchPhase.Ended)
            {
                deriction = Vector2.zero;
            }
            if (touch.phase == TouchPhase.Canceled)
            {
                deriction = Vector2.zero;
            }
            // Recorded after the phase checks, so the next frame's delta is measured from this
            // frame's touch.
            origin = new Vector2(touchWorldPoint.x, touchWorldPoint.y);
        }
        // The previous position was taken after last frame's Translate, so this reacts to last
        // frame's movement; quayDau limits it to one flip per change of direction.
        if (transform.position.x < positionPrev.x && quayDau == false)
        {
            transform.Rotate(new Vector3(0f, 180f, 0f));
            quayDau = true;
            BoxCollider2D box2d = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
            box2d.offset = new Vector2(centerXNguoc, box2d.offset.y);

            BoxCollider2D dauBox2d = dauGameObject.GetComponent<Collider2D>() as BoxCollider2D;
            dauBox2d.offset = new Vector2(centerDauXNguoc, dauBox2d.offset.y);
        }

        if (transform.position.x > positionPrev.x && quayDau == true)
        {
            transform.Rotate(new Vector3(0f, 180f, 0f));
            quayDau = false;
            BoxCollider2D box2d = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
            box2d.offset = new Vector2(centerXXuoi, box2d.offset.y);

            BoxCollider2D dauBox2d = dauGameObject.GetComponent<Collider2D>() as BoxCollider2D;
            dauBox2d.offset = new Vector2(centerDauXXuoi, dauBox2d.offset.y);

        }

        positionPrev = transform.position;

        if(Vector2.Distance(transform.position, touchPosition) <= 0.1f)
        {
            stopMoveTouch = true;
        }

        // Multiplying by deltaTime makes the rate independent of frame rate, e.g. a direction of
        // length 2 at speed 8 moves 16 units per second.
        if(PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch && !gameManager.endGame)
        {
            // When flipped, local X points the other way, so X is negated to keep world movement
            // matching the drag.
            if (quayDau == true)
            {
                transform.Translate(new Vector3(-deriction.x * Time.deltaTime * speed, deriction.y * Time.deltaTime * speed));
            }
            else
            {
                transform.Translate(new Vector3(deriction.x * Time.deltaTime * speed, deriction.y * Time.deltaTime * speed));
            }
        }


    }

    void MoveTouchOutScene()
    {
        touchPointTransform.position = new Vector3(1000,1000,0);
    }

    private void FixedUpdate()
    {
       
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // stopMove is a single flag, so when two "Sua" triggers overlap, leaving either one clears
        // it.
        if (col.gameObject.tag == "Sua")
        {
            stopMove = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Sua")
        {
            stopMove = false;
        }
    }

}
