/*
 * Controls a group of fish that move together, keeping a shared target point and giving each child
 * fish a nearby target whenever numberFishPassTaget reaches numberFish. When no fish remain, it
 * plays a sound. On levels 7, 8 and 15 to 18 it also awards scoreGr to the player, shows a score
 * popup and tells the spawner that one fewer group of its kind exists. It then destroys itself.
 */
using System;
using UnityEngine;

public class GroupFishScript : MonoBehaviour {
    /// <summary>
    /// Compared with numberFish in Update; once it reaches numberFish, the group retargets and this
    /// resets to 0.
    /// </summary>
    public int numberFishPassTaget;
    /// <summary>
    /// Remaining fish in the group; zero means the group was cleared.
    /// </summary>
    public int numberFish;
    public Vector2 target;
    public float time;
    public int scoreGr;
    public Transform scoreFishPrefab;
    public int intelligence;
    public int timeLife = 25;

    // Use this for initialization
    void Start () {
        // Both Range calls are integer, and dividing by int 100 truncates toward zero: -250 gives
        // -2 and any roll from -99 to 99 gives 0, so targets are whole-number points with x from
        // -6 to 5 and y from -5 to 4.
        target = new Vector2 (UnityEngine.Random.Range(-600,600)/100, UnityEngine.Random.Range(-500,500) / 100);
    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        if(numberFish == 0){
            SoundEffectsHelper.Instance.MakeDopMoiItemSound();
            // Levels 7 and 8 use the "AddFish" spawner and levels 15 to 18 the "AddGroupFish"
            // spawner; other levels only play the sound and destroy the group.
            if(GameObject.Find("Scripts").GetComponent<GameManager>().level == 7 || GameObject.Find("Scripts").GetComponent<GameManager>().level == 8){
                    GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores = GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript> ().scores + scoreGr;
                    Transform scoreFish = Instantiate (scoreFishPrefab);
                    // The score popup appears at the player's x and y with z set to -2.
                    scoreFish.position = new Vector3 (GameObject.FindGameObjectWithTag ("Player").transform.position.x, GameObject.FindGameObjectWithTag ("Player").transform.position.y, -2f);
                    scoreFish.gameObject.GetComponent<ScoreFishScript> ().scores = scoreGr;
                    // Instantiate appends "(Clone)" to the prefab name, so only groups spawned
                    // from prefabs named GroupFish1 or GroupFish2 decrement the spawner's counts.
                    if (gameObject.name == "GroupFish1(Clone)") {
                        GameObject.Find("AddFish").GetComponent<AddFishLevel4>().numberGroupFish1curnet --;
                    }
                    if (gameObject.name == "GroupFish2(Clone)") {
                        GameObject.Find("AddFish").GetComponent<AddFishLevel4>().numberGroupFish2curnet --;
                    }
            }else if(GameObject.Find("Scripts").GetComponent<GameManager>().level == 15 || GameObject.Find("Scripts").GetComponent<GameManager>().level == 16){
                    GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>().scores = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>().scores + scoreGr;
                Transform scoreFish = Instantiate(scoreFishPrefab);
                scoreFish.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, -2f);
                scoreFish.gameObject.GetComponent<ScoreFishScript>().scores = scoreGr;
                    if (gameObject.name == "GroupFish1(Clone)")
                    {
                        GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish1curnet -= 1;
                    }
                    if (gameObject.name == "GroupFish2(Clone)")
                    {
                        GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish2curnet -= 1;
                    }
                }
            else if(GameObject.Find("Scripts").GetComponent<GameManager>().level == 17 || GameObject.Find("Scripts").GetComponent<GameManager>().level == 18){
                    GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>().scores = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>().scores + scoreGr;
                Transform scoreFish = Instantiate(scoreFishPrefab);
                scoreFish.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, -2f);
                scoreFish.gameObject.GetComponent<ScoreFishScript>().scores = scoreGr;
                    if (gameObject.name == "GroupFish1(Clone)")
                    {
                        GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish1curnet -= 1;
                    }
                    if (gameObject.name == "GroupFish2(Clone)")
                    {
                        GameObject.Find("AddGroupFish").GetComponent<AddgroupFishScript>().numberGroupFish2curnet -= 1;
                    }
                }
            // Destroy takes effect after this frame's Update, so the retarget check below still
            // runs once.
            Destroy(gameObject);
        }
        // Also true when both counters are 0, including the frame the group is cleared.
        if (numberFishPassTaget >= numberFish) {
            target = new Vector2 (UnityEngine.Random.Range(-600,600) / 100 , UnityEngine.Random.Range(-500,500)/100);
            foreach (Transform child in transform) {
                FishScript Script = child.gameObject.GetComponent<FishScript> ();
                // Float division gives each fish a fractional offset of -2 to just under 2 in x
                // and -1.4 to just under 1.25 in y, spreading members around the group target.
                Vector2 targetNew = new Vector2 (target.x + UnityEngine.Random.Range(-200,200)/100f, target.y + UnityEngine.Random.Range(-140, 125) / 100f);
                // Every child must carry FishScript, since the result is used without a null
                // check.
                Script.taget = targetNew;
            }
            numberFishPassTaget = 0;
        }
    }
}
