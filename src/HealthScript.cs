/*
 * Tracks a fish's level, score and lives, and decides what happens when fish bite each other or
 * the player touches a bomb. Contacts arrive through OnTriggerEnter2D. A higher-level biter eats
 * this fish and gains or loses points, and checkAddFish then grows the player at score thresholds,
 * while checkDeleteFish keeps the level spawner's live counts in step when a loose fish dies. A
 * bitten or bombed player respawns at the origin, loses a life, has its score cut back by
 * checkBiDop and gets a short invulnerability window. Two self-restarting coroutine chains run for
 * the object's life: one counts that window down about once a second, the other copies the
 * one-shot dopmoi and die flags into Animator parameters about every tenth of a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthScript : MonoBehaviour {
	/// <summary>
	/// Compared with the biter's level in OnTriggerEnter2D; a fish is eaten only by a strictly
	/// higher level, so fish of equal level never eat each other. For the player, checkAddFish
	/// raises it to one above a spawner threshold.
	/// </summary>
	public int level;
	/// <summary>
	/// On the player this rises by ten times each eaten fish's level (a level 3 fish gives 30) and
	/// falls by the same amount for a fish flagged isCaGai. Start resets it to 0.
	/// </summary>
	public int scores = 0;
	/// <summary>
	/// Multiplied by scaleWold to become the player's local scale at the first growth step in
	/// checkAddFish; scale2 is used the same way at the second step.
	/// </summary>
	public Vector3 scale1 = Vector3.zero;
	public Vector3 scale2 = Vector3.zero;
	/// <summary>
	/// Filled in Start from this object's Animator, so it is still unset during Awake.
	/// </summary>
	public Animator anim;
	private Animation myAnimation;
	/// <summary>
	/// One-shot request for the "dopmoi" animator parameter. Collisions and ChangeAnimation set it,
	/// and CheckAnimation1 writes it to the Animator and clears it.
	/// </summary>
	public bool dopmoi = false;
	/// <summary>
	/// For the player, a one-shot request for the "die" animator parameter, cleared once applied.
	/// For other fish it marks the fish as already eaten, so a second trigger during the 0.1 s
	/// before Destroy runs is ignored.
	/// </summary>
	public bool die = false;
	/// <summary>
	/// Set once the player has eaten this fish, so a later overlap before destruction cannot score
	/// it again.
	/// </summary>
	public bool die1 = false;
	/// <summary>
	/// When true, the player loses points for eating this fish and the fish is pushed back instead
	/// of awarding points.
	/// </summary>
	public bool isCaGai = false;
	/// <summary>
	/// Set to 3 in Start for the player and lowered by one on each bite or bomb hit; other fish
	/// keep the value assigned in the scene.
	/// </summary>
	public int lifes;
	/// <summary>
	/// Length of the invulnerability window in countdown ticks. WaitTimeLifeDelay removes one tick
	/// about once a second, so 3 gives roughly three seconds.
	/// </summary>
	public float timeLifeDelay;
	/// <summary>
	/// Remaining invulnerability ticks; while this is above 0 the player ignores bites and bombs.
	/// </summary>
	public float timeLifeDelayNow = 0;
	/// <summary>
	/// Spawned at the eaten fish's position, with the awarded points set on its ScoreFishScript.
	/// </summary>
	public Transform scoreFishPrefab;
	/// <summary>
	/// Counts growth steps, one per addSoundBienHinh call.
	/// </summary>
	public int levelBienHinh = 0;
	/// <summary>
	/// The child named "dau", found in Awake. When it is absent, all animation updates are skipped.
	/// Its collider is what other fish detect as a bite.
	/// </summary>
	private Transform dau;
	/// <summary>
	/// Taken from the object named "Scripts". Its endGame flag switches off collision handling and
	/// its level picks the spawner branch in checkAddFish.
	/// </summary>
	private GameManager gameManager;
    private FishScript fishScript;
    /// <summary>
    /// World scale factor, read from the SettingGame object when one exists and folded into every
    /// scale this script sets.
    /// </summary>
    public float scaleWold = 0.7f;
	/// <summary>
	/// Local x scale recorded in Start, after Awake has applied scaleWold; the scale baseline for
	/// ChangeSize and ChangeSize2.
	/// </summary>
	private float sizeOld;
    /// <summary>
    /// Sprite area in world units at that same baseline scale: renderer bounds width times height.
    /// </summary>
    private float areaOld;
    /// <summary>
    /// Runs before Start, so localScale already includes the world scale when sizeOld and areaOld
    /// are measured. Without a SettingGame object the scale is left unchanged and scaleWold keeps
    /// its default.
    /// </summary>
    private void Awake()
	{
		if(GameObject.FindWithTag("SettingGame"))
		{
			scaleWold = GameObject.FindWithTag("SettingGame").GetComponent<SettingGame>().scaleWold;
			Vector3 s = gameObject.transform.localScale;
			// Scales each axis by the same factor; for example (1, 2, 1) with scaleWold 0.7
			// becomes (0.7, 1.4, 0.7).
			gameObject.transform.localScale = new Vector3(scaleWold * s.x,scaleWold * s.y,scaleWold *s.z);
		}
		
		// When no child has this name, dau stays null and the animation code skips its work.
		if(transform.Find("dau"))
		{
			dau = transform.Find("dau");
		}
        // OnTriggerEnter2D reads gameManager.endGame on every contact, so this lookup has to
        // succeed before any trigger fires.
        gameManager = GameObject.Find("Scripts").GetComponent<GameManager>();
    }

    // Use this for initialization
    void Start () {
		anim = GetComponent<Animator>();
		fishScript = gameObject.GetComponent<FishScript>();
		scores = 0;
		// Starts the invulnerability countdown chain, which keeps restarting itself for the rest
		// of the object's life.
		StartCoroutine(WaitTimeLifeDelay(0.5f));
		// Starts the animation polling chain, which also restarts itself.
		StartCoroutine(CheckAnimation(0.1f));
		// Only the player gets the fixed three lives and the entry sound.
		if(gameObject.tag.CompareTo("Player") == 0)
		{
			lifes = 3;
            // The sound plays only when the stored "sound_fx" setting equals
            // MyConstan.Value_sound_fx_on; the same check guards every sound in this script.
            if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
            {
                SoundEffectsHelper.Instance.MakeThaCaXuongNuocSound();
            }
		}

        // Measured after Awake's scaling, so a prefab scale of 1 with scaleWold 0.7 records 0.7
        // here.
        sizeOld = transform.localScale.x;
        // SpriteRenderer bounds are in world space, so this area already includes scaleWold and
        // any parent scaling. This object must have a SpriteRenderer.
        float h = GetComponent<SpriteRenderer>().bounds.size.x; // horizontal size
        float v = GetComponent<SpriteRenderer>().bounds.size.y; // vertical size
        areaOld = h * v; // surface

    }
    /// <summary>
    /// Scans the controller's parameters for an exact name match and returns false when there are
    /// none. It is used so that "dopmoi" is set only on controllers that declare it.
    /// </summary>
    private bool CheckParamInAnim(string paramName)
	{
		foreach(AnimatorControllerParameter par in anim.parameters)
		{
			if(par.name.CompareTo(paramName) == 0)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Second half of a one-second cycle: it waits, then hands back to WaitTimeLifeDelay, which
	/// does the decrement. Each starts the other, so one tick is removed about every 0.5 + 0.5 = 1
	/// s, with a single chain running at a time.
	/// </summary>
	IEnumerator WaitTimeLifeDelay1(float time)
	{
		yield return new WaitForSeconds(time);
		StartCoroutine(WaitTimeLifeDelay(0.5f));
	}
	IEnumerator WaitTimeLifeDelay(float time)
	{
		yield return new WaitForSeconds(time);
		// The guard stops the countdown once it reaches 0 or below. A value of 2.5 goes 1.5, 0.5,
		// -0.5 and then stays, which still counts as expired because the checks use <= 0.
		if(timeLifeDelayNow >0)
		{
			timeLifeDelayNow--;
		}
		StartCoroutine(WaitTimeLifeDelay1(0.5f));

	}
	/// <summary>
	/// First leg of the animation loop. It waits, CheckAnimation1 waits 0.05 s and applies the
	/// flags, then this restarts with 0.05 s, so after the first pass the flags are applied about
	/// every 0.1 s.
	/// </summary>
	IEnumerator CheckAnimation(float time)
	{
		yield return new WaitForSeconds(time);
		StartCoroutine(CheckAnimation1(0.05f));
		
	}
	IEnumerator CheckAnimation1(float time)
	{
		yield return new WaitForSeconds(time);
		// Without a "dau" child nothing is written and the flags stay set.
		if(dau)
		{
			// A pending request sets the parameter true for one pass and clears itself, so the
			// next pass writes false; the parameter stays true for about 0.1 s.
			if(dopmoi)
			{
				if(CheckParamInAnim("dopmoi"))
				{
					anim.SetBool("dopmoi",true);
				}
				dopmoi = false;
			}
			else
			{
				if(CheckParamInAnim("dopmoi"))
				{
					anim.SetBool("dopmoi",false);
				}
			}
			
			// Only the player's controller receives "die", and without the CheckParamInAnim guard,
			// so the player's controller needs that parameter.
			if(gameObject.tag == "Player")
			{
				if(die)
				{
					anim.SetBool("die",true);
					die = false;
				}
				else
					anim.SetBool("die",false);
			}
		}
		// Restarting from inside the coroutine keeps exactly one chain alive without a loop
		// statement.
		StartCoroutine(CheckAnimation(0.05f));
	}
	/// <summary>
	/// Applies the same flag-to-parameter logic as CheckAnimation1 at once instead of waiting for
	/// the next poll. When dopMoi is true and "dau" exists, the field is cleared right away, so the
	/// poll later writes false. Without "dau" the field keeps the value passed in.
	/// </summary>
	public void ChangeAnimation(bool dopMoi)
    {
		dopmoi = dopMoi;
        if (dau)
        {
            if (dopMoi)
            {
                if (CheckParamInAnim("dopmoi"))
                {
                    anim.SetBool("dopmoi", true);
                }
                dopmoi = false;
            }
            else
            {
                if (CheckParamInAnim("dopmoi"))
                {
                    anim.SetBool("dopmoi", false);
                }
            }

            if (gameObject.tag == "Player")
            {
                if (die)
                {
                    anim.SetBool("die", true);
                    die = false;
                }
                else
                    anim.SetBool("die", false);
            }
        }
    }
	void ReSet()
	{
		
	}
	/// <summary>
	/// Handles two kinds of contact: another fish's "dau" head collider, which is a bite, and, for
	/// the player only, an object tagged "bomb". Both are ignored once the game manager reports
	/// endGame.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name.CompareTo("dau")== 0 && !gameManager.endGame)
		{
			// The head collider sits on a child, so the biting fish and its HealthScript are on
			// that child's parent.
			GameObject biter = col.gameObject.transform.parent.gameObject;
			HealthScript biterHealthScript = biter.GetComponent<HealthScript>();

			if (biterHealthScript)
			{
				// This fish is eaten only when the biter's level is strictly higher; otherwise the
				// else branch just flags this fish's own dopmoi.
				if (level < biterHealthScript.level)
				{
					// Points change only when the player is the biter, and die1 makes that happen
					// once per fish.
					if (biter.tag.CompareTo("Player") == 0 && !this.die1)
					{
						if (!this.isCaGai)
						{
                            this.die1 = true;
                            biterHealthScript.dopmoi = true;
							// Example: eating a level 3 fish adds 30 to the player and spawns a
							// floating 30 at z = -2, in front of sprites at z = 0.
							biterHealthScript.scores += level * 10;
							Transform scoreFish = Instantiate(scoreFishPrefab);
							scoreFish.position = new Vector3(this.transform.position.x, this.transform.position.y, -2);
							scoreFish.gameObject.GetComponent<ScoreFishScript>().scores = level * 10;
							if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
							{
								SoundEffectsHelper.Instance.MakeDopMoiCaSound();
							}
                            // Only fish outside a group trigger the player's growth check.
                            if (!this.gameObject.GetComponent<FishScript>().inGroup)
							{
                                checkAddFish(biterHealthScript, biter);
                            }
                        }
						else
						{
                            // The isCaGai case: the player still loses level * 10 points (a level
                            // 2 fish costs 20), and the growth check runs again with the lowered
                            // score.
                            this.dopmoi = true;
                            biterHealthScript.scores -= level * 10;
							if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
							{
								SoundEffectsHelper.Instance.MakeDopMoiCaSound();
							}
                            if (!this.gameObject.GetComponent<FishScript>().inGroup)
							{
                                checkAddFish(biterHealthScript, biter);
                            }
                            // Pushes this fish with a force equal to its current velocity times
                            // -20, against its direction of travel; a velocity of (1, 0) gives a
                            // force of (-20, 0).
                            this.gameObject.GetComponent<Rigidbody2D>().AddForce(this.gameObject.GetComponent<Rigidbody2D>().velocity * (-20f));
                        }
					}

					// The player bitten by a higher-level fish. Outside the invulnerability window
					// it respawns at the origin with its move target at (0, -10), loses a life,
					// restarts the window from timeLifeDelay and has its score cut back by
					// checkBiDop.
					if (this.gameObject.tag.CompareTo("Player") == 0 && timeLifeDelayNow <= 0)
					{
						this.transform.position = new Vector3(0, 0,this.transform.position.z);
						this.gameObject.GetComponent<FishPlayerScript>().taget = new Vector3(0, -10, this.transform.position.z);
						this.gameObject.GetComponent<FishPlayerScript>().stopMove = false;
						
						this.die = true;
						this.lifes = this.lifes - 1;
						// Reloads the countdown so that further bites and bombs are ignored until
						// WaitTimeLifeDelay brings it back to 0.
						timeLifeDelayNow = timeLifeDelay;
						checkBiDop();

						if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
						{
							SoundEffectsHelper.Instance.MakeBiDopSound();
						}
						
					}
					else if (!die && this.gameObject.tag.CompareTo("Player") != 0)
					{
						die = true;
						if (biter.tag.CompareTo("Player") == 0)
						{
							die1 = true;
						}
						// Grouped fish are counted by the parent's GroupFishScript, loose fish by
						// the level spawner through checkDeleteFish; exactly one of the two counts
						// goes down.
						if(this.gameObject.GetComponent<FishScript>().inGroup)
						{
							this.transform.parent.gameObject.GetComponent<GroupFishScript>().numberFish --;
						}
						else
						{
							checkDeleteFish(this.gameObject);
						}
						// The bite effect is placed at this fish's position before the delayed
						// Destroy removes it.
						SpecialEffectsHelper.Instance.BotDopMoi (this.transform.position);
						Destroy (this.gameObject , 0.1f);
					}
					
				}
				else
				{
					// The biter is not above this fish's level, so nothing is eaten and this fish
					// only plays its dopmoi animation.
					dopmoi = true;
				}
			}
		}
		// A bomb hurts only the player and only outside the invulnerability window. It applies the
		// same penalty as a bite, then starts the bomb's effect and destroys the bomb. While the
		// player is invulnerable the bomb stays.
		if(col.gameObject.tag.CompareTo("bomb")== 0 && gameObject.tag.CompareTo("Player") == 0 && !gameManager.endGame && timeLifeDelayNow <= 0)
		{
			
			this.transform.position = new Vector3(0, 0,this.transform.position.z);
			this.gameObject.GetComponent<FishPlayerScript>().taget = new Vector3(0, -10, this.transform.position.z);
			this.gameObject.GetComponent<FishPlayerScript>().stopMove = false;
			
			this.die = true;
			this.lifes = this.lifes - 1;
			timeLifeDelayNow = timeLifeDelay;
			checkBiDop();
							
			if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
			{
				SoundEffectsHelper.Instance.MakeBiDopSound();
			}

			// The effect is started before Destroy; Destroy takes effect at the end of the frame,
			// so the bomb is still present for this call.
			col.gameObject.GetComponent<Bomb>().AddEffectBomb();
			Destroy(col.gameObject);
		}
	}
    /// <summary>
    /// Grows the player in up to two steps, based on score relative to the spawner's
    /// maxScoreFishPlayer. The game manager's level picks which AddFishLevel component to read from
    /// the "AddFish" object, and levels with no case leave the player unchanged. Each step sets the
    /// level to one above the step's threshold, so the step's own test fails afterwards and it
    /// cannot repeat.
    /// </summary>
    public void checkAddFish(HealthScript healthScriptPlayer, GameObject player)
    {
        switch (gameManager.level)
        {
            case 1:
            case 2:
                {
                    AddFishLevel1 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel1>();
                    // Example with maxScoreFishPlayer 300, scoreFish3 3 and scoreFish4 5: a score
                    // of 120 (> 100) at level 2 sets level 4 and scale1. A later 210 (> 200) fails
                    // this test because 4 is not below 3, passes the next one and sets level 6 and
                    // scale2. Integer division rounds down, so a maximum of 100 gives thresholds
                    // 33 and 66.
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        // The scale is assigned, not multiplied with the current one, so the
                        // result is the same however often the step is reached.
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 3:
            case 4:
                {
                    AddFishLevel2 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel2>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 5:
            case 6:
                {
                    AddFishLevel3 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel3>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 9:
            case 10:
                {
                    AddFishLevel5 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel5>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 11:
            case 12:
                {
                    AddFishLevel6 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel6>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 13:
            case 14:
                {
                    AddFishLevel7 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel7>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            // Levels 19 to 26 all read AddFishLevel10, levels 27 to 30 and 35 to 40 read
            // AddFishLevel14, and levels 31 to 34 read AddFishLevel16.
            case 19:
            case 20:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
			case 21:
            case 22:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
			case 23:
            case 24:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
			case 25:
            case 26:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 27:
            case 28:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 29:
            case 30:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 31:
            case 32:
                {
                    AddFishLevel16 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel16>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 33:
            case 34:
                {
                    AddFishLevel16 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel16>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 35:
            case 36:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 37:
            case 38:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            case 39:
            case 40:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer / 3 && healthScriptPlayer.level < addFish.scoreFish3)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale1 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish3 + 1;
                    }
                    else if (healthScriptPlayer.scores > addFish.maxScoreFishPlayer * 2 / 3 && healthScriptPlayer.level < addFish.scoreFish4)
                    {
						addSoundBienHinh();
                        player.transform.localScale = healthScriptPlayer.scale2 * healthScriptPlayer.scaleWold;
                        player.GetComponent<HealthScript>().level = addFish.scoreFish4 + 1;
                    }
                }
                break;
            default:
                break;
        }
    }
	/// <summary>
	/// Lowers the spawner's live count for one fish type, chosen by this object's exact name "1001"
	/// to "1005". The parameter hides the inherited gameObject property, so the name checks use the
	/// object passed in. Names or levels that match no case change nothing.
	/// </summary>
	private void checkDeleteFish(GameObject gameObject)
	{
        // Reads the level from GameManager again instead of using the cached gameManager field;
        // the result is the same object's level.
        int level = GameObject.Find("Scripts").GetComponent<GameManager>().level;
		switch (level)
		{
			case 1:
            case 2:
                {
                    AddFishLevel1 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel1>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet -- ;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                }
                break;
            case 3:
            case 4:
                {
                    AddFishLevel2 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel2>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                }
                break;
            case 5:
            case 6:
                {
                    AddFishLevel3 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel3>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet--;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                }
                break;
            case 7:
            case 8:
                {
                    // Levels 7 and 8 track only the first two names; a fish with any other name
                    // changes no counter here.
                    AddFishLevel4 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel4>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                }
                break;
            case 9:
            case 10:
                {
                    AddFishLevel5 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel5>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                }
                break;
            case 11:
            case 12:
                {
                    AddFishLevel6 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel6>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                }
                break;
            case 13:
			case 14:
                {
                    AddFishLevel7 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel7>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                }
                break;
            // From level 19 on, a fifth type "1005" is also counted.
            case 19:
            case 20:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
			case 21:
            case 22:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
			case 23:
            case 24:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
			case 25:
            case 26:
                {
                    AddFishLevel10 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 27:
            case 28:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 29:
            case 30:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 31:
            case 32:
                {
                    AddFishLevel16 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel16>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet--;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 33:
            case 34:
                {
                    AddFishLevel16 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel16>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 35:
            case 36:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 37:
            case 38:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            case 39:
            case 40:
                {
                    AddFishLevel14 addFish = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                    if (gameObject.name == "1001")
                    {
                        addFish.numberFish1curnet --;
                    }
                    else if (gameObject.name == "1002")
                    {
                        addFish.numberFish2curnet --;
                    }
                    else if (gameObject.name == "1003")
                    {
                        addFish.numberFish3curnet --;
                    }
                    else if (gameObject.name == "1004")
                    {
                        addFish.numberFish4curnet --;
                    }
                    else if (gameObject.name == "1005")
                    {
                        addFish.numberFish5curnet --;
                    }
                }
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// Penalty after the player is hit: shows the popUpFishEatAble popup for timeDelay 2, drops the
	/// score to the start of its current third of maxScore, and vibrates the device. Level and
	/// scale are left as they are.
	/// </summary>
	void checkBiDop()
	{
		PopUpFishAbleEat popUpFishAbleEat = GameObject.Find("popUpFishEatAble").GetComponent<PopUpFishAbleEat>();
		popUpFishAbleEat.timeDelay = 2;
		popUpFishAbleEat.show();
		// Example with maxScore 300: 250 becomes 200, 150 becomes 100 and 50 becomes 0. The three
		// branches together cover every score, so exactly one of them runs.
		if(scores >= gameObject.GetComponent<FishPlayerScript>().maxScore / 3 && scores < gameObject.GetComponent<FishPlayerScript>().maxScore * 2 / 3)
		{
			scores = gameObject.GetComponent<FishPlayerScript>().maxScore / 3;
		}
		else if (scores >= gameObject.GetComponent<FishPlayerScript>().maxScore * 2 / 3)
		{
			scores = gameObject.GetComponent<FishPlayerScript>().maxScore * 2 / 3;
		}
		else if (scores < gameObject.GetComponent<FishPlayerScript>().maxScore / 3)
		{
			scores = 0;
		}
		// Handheld.Vibrate has an effect only on supported handheld devices.
		Handheld.Vibrate();
	}
	/// <summary>
	/// Called by checkAddFish just before each growth step. It raises the popup's levelFish by one,
	/// shows it with timeDelay 3 and plays the growth sound when sound effects are on.
	/// </summary>
	private void addSoundBienHinh()
	{
		
		levelBienHinh = levelBienHinh + 1;
			PopUpFishAbleEat popUpFishAbleEat = GameObject.Find("popUpFishEatAble").GetComponent<PopUpFishAbleEat>();
			popUpFishAbleEat.timeDelay = 3;
			popUpFishAbleEat.levelFish = popUpFishAbleEat.levelFish + 1;
			popUpFishAbleEat.show();
			if (PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
				SoundEffectsHelper.Instance.MakeBienHinhSound();
		
	}

	/// <summary>
	/// Sets a uniform scale whose sprite area lies halfway between the areas of the scene objects
	/// "FishUpLevel1" and "FishUpLevel2", both of which need a SpriteRenderer. Assigning a Vector2
	/// to localScale sets z to 0.
	/// </summary>
	public void ChangeSize(){
		
		float size1x = GameObject.Find("FishUpLevel1").GetComponent<SpriteRenderer>().bounds.size.x;
		float size1y = GameObject.Find("FishUpLevel1").GetComponent<SpriteRenderer>().bounds.size.y;

		float size2x = GameObject.Find("FishUpLevel2").GetComponent<SpriteRenderer>().bounds.size.x;
		float size2y = GameObject.Find("FishUpLevel2").GetComponent<SpriteRenderer>().bounds.size.y;

		float size1 = size1x * size1y;
		float size2 = size2x * size2y;

		// Midpoint of the two reference areas: size1 4 and size2 8 give 4 + (8 - 4) / 2 = 6.
		float sizeNew = size1 + (size2 - size1)/2;
		// Converts a target area into a uniform scale by the ratio to the area `areaOld` measured at the
		// start scale `sizeOld`, then applies the world scale. Area grows with the square of the
		// scale, so the scale changes by the square root of the area ratio. Example: sizeNew = 8,
		// areaOld = 2, sizeOld = 0.5, scaleWold = 0.7 gives 2 * 0.5 * 0.7 = 0.7.
		float size = Mathf.Sqrt(sizeNew/areaOld) * sizeOld * scaleWold;
        Debug.Log("size new : " + size);
		transform.localScale = new Vector2(size,size);
	}

	/// <summary>
	/// Uses the same area-to-scale conversion as ChangeSize, with the target area taken beyond the
	/// second reference by how much it exceeds this fish's start area.
	/// </summary>
	public void ChangeSize2(){
		
		float size1x = GameObject.Find("FishUpLevel1").GetComponent<SpriteRenderer>().bounds.size.x;
		float size1y = GameObject.Find("FishUpLevel1").GetComponent<SpriteRenderer>().bounds.size.y;

		float size2x = GameObject.Find("FishUpLevel2").GetComponent<SpriteRenderer>().bounds.size.x;
		float size2y = GameObject.Find("FishUpLevel2").GetComponent<SpriteRenderer>().bounds.size.y;

		float size1 = size1x * size1y;
		float size2 = size2x * size2y;

		// Target area is the second reference area plus how far it exceeds this fish's start area.
		// Example: size2 = 6, areaOld = 2 gives 6 + 4 = 10. If areaOld is larger than size2, the target
		// shrinks below size2.
		float sizeNew = size2 + (size2 - areaOld);
		// Example: sizeNew 10, areaOld 2, sizeOld 0.5, scaleWold 0.7 gives sqrt(5) * 0.35, about
		// 0.78.
		float size = Mathf.Sqrt(sizeNew/areaOld) * sizeOld * scaleWold;
        Debug.Log("size new 2: " + size);
		transform.localScale = new Vector2(size,size);
	}
	
}
