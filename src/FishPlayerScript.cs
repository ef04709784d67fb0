/*
 * Moves the player fish by parenting it to a touch-point object that jumps to the finger on each
 * drag frame, so the fish follows the finger's movement instead of jumping to it. Lifting or
 * cancelling the touch detaches it. Update also runs a speed-boost timer and flips the fish, with
 * its body and head collider offsets, when its horizontal direction changes. Triggers tagged "Sua"
 * set and clear stopMove, and ChangeSize rescales the fish so that its sprite area matches the
 * mean area of two level sprites.
 */
using UnityEngine;

public class FishPlayerScript : MonoBehaviour {
    Vector3 positionPrev;
    Vector3 positionNext;
    public bool quayDau;

    public Vector2 taget;

    public Vector2 velocity;
    public Vector2 deriction; 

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
    float smoothing = 5f;
    private Vector2 touchPosition;
    private Vector2 touchPositionPrev;
    private GameManager gameManager;
    private Transform touchPointTransform;
    private GameObject dauGameObject;

    private Vector3 origin;
    private Vector3 direction;
    private Vector3 smoothDirection;
    private Vector3 oldPosition;

    private void Awake()
    {
        gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
        dauGameObject = gameObject.transform.Find("dau").gameObject;
        if (GameObject.Find("touchPoint"))
        {
            touchPointTransform = GameObject.Find("touchPoint").transform;
            // A child's world scale is multiplied by its parent's, so the touch point is kept at
            // scale 1 to leave the parented fish its own size.
            touchPointTransform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    // Use this for initialization
    void Start () {
        centerDauXNguoc = centerDauXXuoi;
        centerXNguoc = centerXXuoi;
        transform.position = new Vector3(transform.position.x, transform.position.y, -1);
        positionPrev = transform.position;

         speed = speed * 1.6f;
        
        direction = Vector3.zero;

        // GetComponent returns the first BoxCollider2D on the object, so when one already exists
        // the added collider copies its size. The flip code below moves only the first collider's
        // offset.
        BoxCollider2D boxCollider2D = gameObject.AddComponent<BoxCollider2D>();
        boxCollider2D.size = gameObject.GetComponent<BoxCollider2D>().size;
    }

    /// <summary>
    /// Sprite bounds are in world space, so the current scale is already included. For example, own
    /// area 0.75 at scale 1 with a target of 3 gives scale 1 × √4 = 2, whose area is 3. Both
    /// FishUpLevel objects must exist in the scene.
    /// </summary>
    public void ChangeSize()
    {
        float widthNew1 = GameObject.Find("FishUpLevel1").GetComponent<SpriteRenderer>().bounds.size.x;
        float heightNew1 = GameObject.Find("FishUpLevel1").GetComponent<SpriteRenderer>().bounds.size.y;
        float widthNew2 = GameObject.Find("FishUpLevel2").GetComponent<SpriteRenderer>().bounds.size.x;
        float heightNew2 = GameObject.Find("FishUpLevel2").GetComponent<SpriteRenderer>().bounds.size.y;

        float widthNew = GetComponent<SpriteRenderer>().bounds.size.x;
        float heightNew = GetComponent<SpriteRenderer>().bounds.size.y;


        Debug.Log(" w h : " + widthNew + " , " + heightNew);

        float areaModelNew = widthNew * heightNew;
        float areaNew1 = widthNew1 * heightNew1;
        float areaNew2 = widthNew2 * heightNew2;

        

        // The midpoint of the two areas is their mean: areas 2 and 4 give 3.
        float areaAvg = areaNew1 + (areaNew2 - areaNew1) / 2f;

        float scale = transform.localScale.x;
        // Area grows with the square of the scale, so the scale changes by the square root of
        // the area ratio.
        float newScale = scale * Mathf.Sqrt(areaAvg / areaModelNew);

        Debug.Log("size new : " + newScale);

        // Writing a Vector2 sets x and y to the same scale and z scale to 0.
        transform.localScale = new Vector2(newScale, newScale);
    }
	
	// Update is called once per frame
	void Update () {
        // The division by 1.5 runs once, on the first frame after the timer is spent while
        // isUpSpeed is set.
        if (timeUpSpeed > 0)
        {
            timeUpSpeed -= Time.deltaTime;
        }else if (isUpSpeed)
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
                // origin holds the screen position in pixels, not the world point, so direction
                // below is a screen-space unit vector.
                origin = touch.position;
                oldPosition = transform.position;

                if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch)
                {
                    joyStick.SetActive(false);
                }
            }

            if (touch.phase == TouchPhase.Moved)
            {
                // deriction points from the fish to the finger at unit length; a touch exactly on
                // the fish gives zero.
                deriction = new Vector2(touchWorldPoint.x - transform.position.x, touchWorldPoint.y - transform.position.y);
                deriction.Normalize();

                Vector3 touchPosition = touch.position;
                Vector3 myDirection = touchPosition - origin;
                direction = myDirection.normalized;
                smoothDirection = direction;
                origin = touch.position;

                // The touch point moves before the fish is parented, so the first Moved frame
                // attaches the fish without moving it. On later frames, moving the parent carries
                // the fish by the same delta, e.g. a finger moving 0.2 units right moves the fish
                // 0.2 units right.
                if (PlayerPrefs.GetInt("typeControler") == MyConstan.Value_TypeController_Touch && touchPointTransform.gameObject)
                {
                    touchPointTransform.position = touchWorldPoint;
                    transform.parent = touchPointTransform;
                }

            }

            if (touch.phase == TouchPhase.Ended)
            {
                // DetachChildren releases every child of the touch point, not only the fish, and
                // each keeps its current world position.
                touchPointTransform.DetachChildren();
                smoothDirection = Vector3.zero;
            }

            if (touch.phase == TouchPhase.Stationary)
            {
                // A still finger only clears smoothDirection; the fish stays parented but doesn't
                // move until the next drag.
                smoothDirection = Vector3.zero;
            }

            if (touch.phase == TouchPhase.Canceled)
            {
                touchPointTransform.DetachChildren();
                smoothDirection = Vector3.zero;
            }
        }

        // The previous position is compared with the position the parent carried the fish to, so a
        // flip follows the finger's horizontal direction; quayDau limits it to one flip per
        // change.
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

        if (Vector2.Distance(transform.position, touchPosition) <= 0.1f)
        {
            stopMoveTouch = true;
        }


}

    void MoveTouchOutScene()
    {
        touchPointTransform.position = new Vector3(1000, 1000, 0);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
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
