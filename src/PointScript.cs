/*
 * Shows one decimal digit of the player's score as a sprite. k chooses the digit, from 0 for
 * hundred-thousands to 5 for units. Start looks up the player's HealthScript and then polls it
 * every 0.1 s. Until a player exists, each tick only retries the lookup.
 */
using UnityEngine;

public class PointScript : MonoBehaviour {
	public int scores;
	public int hang;
	public int k;
	public GUIStyle textStyle;
	public Sprite[] sprites;
	HealthScript healthScriptPlayer;
	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag("Player") != null) {
			healthScriptPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>();
		}
		// All six fields point to this object's single SpriteRenderer, so whichever branch runs
		// sets this object's own sprite.
		srTramNghin=GetComponent<SpriteRenderer>();
		srChucNghin=GetComponent<SpriteRenderer>();
		srNghin=GetComponent<SpriteRenderer>();
		srTram=GetComponent<SpriteRenderer>();
		srChuc=GetComponent<SpriteRenderer>();
		srDonVi=GetComponent<SpriteRenderer>();
		// The first update runs after 0.5 s and then every 0.1 s; OnDestroy cancels it.
		InvokeRepeating("UpdateScore", 0.5f, 0.1f);
	}
	void OnDestroy(){
		CancelInvoke ("UpdateScore");
	}

	void UpdateScore(){
		if (healthScriptPlayer == null) {
			if (GameObject.FindGameObjectWithTag("Player") != null) {
				healthScriptPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>();
			}
			return;
		}
		scores = healthScriptPlayer.scores;
		// The score is split into digits: 123456 gives 1, 2, 3, 4, 5, 6. The top digit is not
		// limited to 9 and reaches 10 at a score of 1,000,000.
		tramnghin = scores / 100000;
		chucnghin = (scores - (tramnghin * 100000)) / 10000;
		nghin = (scores - (tramnghin * 100000) - (chucnghin * 10000)) / 1000;
		tram = (scores - (tramnghin * 100000) - (chucnghin * 10000) - (nghin * 1000)) / 100;
		chuc = (scores - (tramnghin * 100000) - (chucnghin * 10000) - (nghin * 1000) - (tram * 100)) / 10;
		donvi = scores - (tramnghin * 100000) - (chucnghin * 10000) - (nghin * 1000) - (tram * 100) - (chuc * 10);
		// sprites is indexed by digit value, so it needs entries 0 to 9. A k outside 0 to 5 draws
		// nothing.
		if(k == 0 )
		{
			hang = tramnghin;
			srTramNghin.sprite = sprites[hang];
		}
		else if(k == 1)
		{
			hang = chucnghin;
			srChucNghin.sprite = sprites[hang];
		}
		else if(k == 2) 
		{
			hang = nghin;
			srNghin.sprite = sprites[hang];
		}
		else if(k == 3)
		{
			hang = tram;
			srTram.sprite = sprites[hang];
		}
		else if(k == 4)
		{
			hang = chuc;
			srChuc.sprite = sprites[hang];
		}
		else if(k == 5)
		{
			hang = donvi;
			srDonVi.sprite = sprites[hang];
		}
	}

	private int tramnghin;
	private int chucnghin;
	private int nghin;
	private int tram;
	private int chuc;
	private int donvi;
	SpriteRenderer srTramNghin;
	SpriteRenderer srChucNghin;
	SpriteRenderer srNghin;
	SpriteRenderer srTram;
	SpriteRenderer srChuc;
	SpriteRenderer srDonVi;
}
