/*
 * Shows a floating score popup that removes itself after three seconds and drifts upward every
 * frame. The object tagged "scoreFish" holds the score. Each other object copies the score from
 * its parent's ScoreFishScript and shows the one digit chosen by k, using that digit's sprite.
 * Leading-zero digits are hidden. The parent's scores must already be set when a child's Start
 * runs.
 */
using UnityEngine;

public class ScoreFishScript : MonoBehaviour
{
    /// <summary>
    /// Only set directly on the "scoreFish" object; digit objects overwrite it from their parent in
    /// Start.
    /// </summary>
    public int scores;

    /// <summary>
    /// Holds the digit value last shown, which is also the index used into sprites.
    /// </summary>
    public int hang;
    /// <summary>
    /// Digit position from 0 (hundred-thousands) to 5 (units); any other value leaves the sprite
    /// and active state untouched.
    /// </summary>
    public int k;
    /// <summary>
    /// Indexed by digit value, so it needs at least ten entries covering 0 to 9.
    /// </summary>
    public Sprite[] sprites;
    //Start is called before the first frame update
    void Start()
    {
        // Runs for every object, so digit objects and the parent each expire after three seconds.
        Destroy(gameObject,3f);
        if (this.gameObject.tag != "scoreFish")//score default
        {
            // Requires a parent that has a ScoreFishScript; with no parent this line throws.
            scores = transform.parent.gameObject.GetComponent<ScoreFishScript>().scores;
            // Splits scores into six decimal digits. For example, 123456 gives tramnghin 1,
            // chucnghin 2, nghin 3, tram 4, chuc 5 and donvi 6. This holds for 0 to 999999; a larger
            // score makes tramnghin above 9.
            int tramnghin = scores / 100000;
            int chucnghin = (scores - tramnghin * 100000) / 10000;
            int nghin = (scores - tramnghin * 100000 - chucnghin * 10000) / 1000;
            int tram = (scores - tramnghin * 100000 - chucnghin * 10000 - nghin * 1000) / 100;
            int chuc = (scores - tramnghin * 100000 - chucnghin * 10000 - nghin * 1000 - tram * 100) / 10;
            int donvi = scores - tramnghin * 100000 - chucnghin * 10000 - nghin * 1000 - tram * 100 - chuc * 10;
            if (k == 0)
            {                
                // Hides leading zeros: for a score of 4500, positions 0 and 1 are hidden and
                // position 2 shows 4.
                if(scores >= 100 * 1000)
                {
                    this.gameObject.SetActive(true);
                }
                else
                {
                    this.gameObject.SetActive(false);
                }
                hang = tramnghin;    
                SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprites[hang];
            }
            else if (k == 1)
            {
                if (scores >= 10 * 1000)
                {
                    this.gameObject.SetActive(true);
                }
                else
                {
                    this.gameObject.SetActive(false);
                }
                hang = chucnghin;               
                SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprites[hang];
            }
            else if (k == 2)
            {
                if(scores >= 1000)
                {
                    this.gameObject.SetActive(true);
                } 
                else
                {
                    this.gameObject.SetActive(false);
                }                
                hang = nghin;             
                SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprites[hang]; 
            }
            else if (k == 3)
            {
                if (scores >= 100)
                {
                    this.gameObject.SetActive(true);
                }
                else
                {
                    this.gameObject.SetActive(false);
                }
                hang = tram;               
                SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprites[hang];
            }
            else if (k == 4)
            {
                // The tens and units positions are always shown, so a score of 5 appears as "05".
                this.gameObject.SetActive(true);
                hang = chuc;               
                SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprites[hang];
            }
            else if (k == 5)
            {
                this.gameObject.SetActive(true);
                hang = donvi;               
                SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = sprites[hang];
            }
        }
    }
    
    //Update is called once per frame
    void Update()
    {
        // Moves one unit per second along the object's local up axis, independent of frame rate.
        transform.Translate(Vector3.up * Time.deltaTime);
    }
}
