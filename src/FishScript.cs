/*
 * Moves a non-player fish toward a target point with seek steering. Update computes a velocity
 * limited both in how fast it turns and in how fast it goes, and FixedUpdate writes it, multiplied
 * by speed, to the Rigidbody2D unless stopMove is set. On arrival, a lone fish picks a fresh
 * random target inside the bounds, while a grouped fish reports arrival to its parent group. A
 * fish whose HealthScript marks it dying steers straight at the player and shrinks every physics
 * step.
 */
using UnityEngine;

public class FishScript : MonoBehaviour {
    public Vector2 taget;
    public Vector2 deriction;
    public Vector2 velocity;
    public Vector2 velocityNew;

    public float speed;
    public float maxX = 6.5f;
    public float maxY = 6f;

    Vector3 positionPrev;

    public bool quayDau;

    public float centerDauXXuoi;
    public float centerDauXNguoc;
    public float centerXXuoi;
    public float centerXNguoc;

    public bool inGroup;
    public bool stopMove;
    public int intelligence;
    public bool isdanger;

    /// <summary>
    /// Seconds until a left-to-right flip is allowed again; each such flip sets it to 1.
    /// </summary>
    public float timeQuayDau;
    /// <summary>
    /// Once this is zero or less, Update clears stopMove every frame, so a "Sua" trigger's flag
    /// lasts only until the next Update unless this time is positive.
    /// </summary>
    public float timeStop;

    private GameManager gameManager;
    private GameObject playerGameObject;
    private Transform dauTransform;

    private Transform myTransform;
    private HealthScript myHealthScript;

    void Awake()
    {
        myTransform = transform;
        myHealthScript = gameObject.GetComponent<HealthScript>();
        gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
        playerGameObject = GameObject.FindGameObjectWithTag("Player");

        if (transform.Find("dau"))
        {
            dauTransform = gameObject.transform.Find("dau");
        }
    }

    // Use this for initialization
    void Start()
    {
        centerDauXNguoc = centerDauXXuoi;
        centerXNguoc = centerXXuoi;

        timeQuayDau = 0;

        // The bounds are kept ×100 and targets divide by 100 again, so the defaults give targets
        // in x −6.5…6.5 and y −6…6.
        maxX = maxX * 100;
        maxY = maxY * 100;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);

        if (inGroup == false)
        {
            taget = new Vector2(Random.Range(-maxX, maxX)/ 100, Random.Range(-maxY, maxY) / 100);
        }
        else
        {
            // The offset is an integer count of hundredths in −1.70…1.69 on x and −1.40…1.24 on y,
            // plus 0.3 on each. This needs a parent with GroupFishScript.
            GroupFishScript groupFishScript = transform.parent.GetComponent<GroupFishScript>();
            Vector2 parentTaget = groupFishScript.target;
            taget = new Vector2(parentTaget.x + (Random.Range(-170, 170) / 100f) + 0.3f, parentTaget.y + (Random.Range(-140, 125) / 100f) + 0.3f);
        }



    }

    // Update is called once per frame
    void Update () {
        if (gameManager.endGame == false)
        {
            if (timeStop > 0)
            {
                timeStop -= Time.deltaTime;
            }
            else
            {
                stopMove = false;
            }

            if (timeQuayDau > 0)
            {
                timeQuayDau -= Time.deltaTime;
            }

            if (intelligence == 0 || gameManager.endGame == false)
            {
                // Within 0.05 units counts as arrival. A lone fish gets a new target and a speed
                // from 0.81 to 1.79, because the integer Random.Range excludes 100. A grouped fish
                // adds one to the group's counter on each frame it stays in range.
                if (Vector2.Distance(myTransform.position,taget) < 0.05f)
                {
                    if (inGroup == false)
                    {
                        taget = new Vector3(Random.Range(-maxX, maxX) / 100, Random.Range(-maxY, maxY) / 100, myTransform.position.z);
                        speed = 0.8f + (Random.Range(1, 100) / 100f);
                    }
                    else
                    {
                        GroupFishScript groupFishScript = myTransform.parent.GetComponent<GroupFishScript>();
                        groupFishScript.numberFishPassTaget = groupFishScript.numberFishPassTaget + 1;
                    }
                }
            }
            

            Vector2 location = new Vector2(myTransform.position.x, myTransform.position.y);
            // Steering starts from the current body velocity.
            velocity = GetComponent<Rigidbody2D>().velocity;

            // The integer Random.Range(1,3) returns 1 or 2 and is rolled again each frame, so the
            // cap is speed or double it, e.g. 1.5 or 3.
            float maxspeed = speed * Random.Range(1,3);
            float maxforce = 0.4f;

            Vector2 target = new Vector2(taget.x, taget.y);


            //di chuyen den X Y
            Vector2 desired = new Vector2(target.x - location.x, target.y - location.y);
            // desired is the unit vector to the target at full speed; steer is the change needed
            // to reach it from the current velocity.
            desired.Normalize();
            desired *= maxspeed;
            
            Vector2 steer = new Vector2(desired.x - velocity.x, desired.y - velocity.y);
            // A fish that is alive turns gradually: the change is capped at 0.4 per frame and the
            // result at maxspeed. A dying fish gets velocity + (desired − velocity) = desired at
            // once.
            if (gameObject.GetComponent<HealthScript>().die1 == false)
            {
                steer = TruncateVector(steer, maxforce);
                velocity = TruncateVector(new Vector2(velocity.x + steer.x, velocity.y + steer.y), maxspeed);
            }
            else
            {
                velocity = new Vector2(velocity.x + steer.x, velocity.y + steer.y);
            }

            


            if(myTransform.position.x < positionPrev.x && quayDau == false)
            {
                transform.Rotate(new Vector3(0f, 180f, 0f));
                quayDau = true;
                BoxCollider2D box2d = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
                box2d.offset = new Vector2(centerXNguoc,box2d.offset.y);

                if (dauTransform)
                {
                    BoxCollider2D box2dDau = dauTransform.gameObject.GetComponent<Collider2D>() as BoxCollider2D;
                    box2dDau.offset = new Vector2(centerDauXNguoc, box2dDau.offset.y);
                }
                
            }
            
            // Right turns need the cooldown spent; each one restarts it at one second and picks a
            // speed from 1.50 to 1.99.
            if(myTransform.position.x > positionPrev.x && quayDau == true && timeQuayDau <= 0)
            {
                timeQuayDau = 1f;
                transform.Rotate(new Vector3(0f, 180f, 0f));
                quayDau = false;
                BoxCollider2D box2d = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
                box2d.offset = new Vector2(centerXXuoi, box2d.offset.y);

                if (dauTransform)
                {
                    BoxCollider2D box2dDau = dauTransform.gameObject.GetComponent<Collider2D>() as BoxCollider2D;
                    box2dDau.offset = new Vector2(centerDauXXuoi, box2dDau.offset.y);
                }

                speed = 1f + (Random.Range(50, 100) / 100f);
            }

            positionPrev = transform.position;
        }
           

    }

		void FixedUpdate() {


        // Whether or not the fish is dying, the body velocity is written whenever stopMove is
        // false; while it is true, the body keeps whatever physics gives it. Update reads this
        // body velocity back, so it includes the speed factor.
        if (stopMove == false && gameObject.GetComponent<HealthScript>().die1 == false)
            GetComponent<Rigidbody2D>().velocity = velocity*speed;
        else if(stopMove == false && gameObject.GetComponent<HealthScript>().die1 == true)
        {
            GetComponent<Rigidbody2D>().velocity = velocity * speed;
        }

        // A dying fish retargets the player each physics step and shrinks by 10% per step, e.g. to
        // about 0.35 of its size after ten steps.
        if (gameObject.GetComponent<HealthScript>().die1 == true)
        {
            if (playerGameObject == false)
            {
                playerGameObject = GameObject.FindGameObjectWithTag("Player");
            }
            taget = playerGameObject.transform.position;
            transform.localScale = transform.localScale * 0.9f;
        }

    }

    void OnTriggerEnter2D(Collider2D col)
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

/// <summary>
/// Shortens the vector to maxLength when it is longer; a shorter one is returned as it is.
/// Example: length 2 with max 0.4 gives length 0.4. A zero vector gives a zero result.
/// </summary>
private Vector2 TruncateVector(Vector2 a, float maxLength)
    {
        

        float length = a.magnitude;

        // For a zero vector the ratio is infinite, and the clamp to 1 leaves the vector unchanged.
        float ratio = maxLength / length;

        ratio = ratio < 1f ? ratio : 1f;

        a.x = a.x * ratio;
        a.y = a.y * ratio;


        return a;
    }

    Vector2 Bezier2(Vector2 Start, Vector2 Control, Vector2 End, float t)
    {
        // t = 0 gives Start, t = 1 gives End, and t = 0.5 gives 0.25 Start + 0.5 Control + 0.25
        // End.
        return (1f - t) * (1f - t) * Start + 2f * t * (1 - t) * Control + t * t * End;
    }


    void slow()
    {
        // The thresholds are the texture width in pixels times the x scale, times 4, 3 and 2, and
        // the nearer band gives the smaller cut. For example, width 100 at scale 0.01 gives 4, 3
        // and 2 units, so distance 2.5 cuts 0.006 and distance 5 cuts nothing.
        float distToFish04 = GetComponent<SpriteRenderer>().sprite.texture.width * transform.localScale.x * 4;
        float distToFish03 = GetComponent<SpriteRenderer>().sprite.texture.width * transform.localScale.x * 3;
        float distToFish02 = GetComponent<SpriteRenderer>().sprite.texture.width * transform.localScale.x * 2;
        float distance = Vector3.Distance(transform.position, taget);

        if (distance < distToFish02)
        {
            speed = speed - 0.003f;
        }
        else if (distance < distToFish03)
        {
            speed = speed - 0.006f;
        }
        else if (distance < distToFish04)
        {
            speed = speed - 0.01f;
        }

    }
}
