/*
 * Acts as a pickup that grows the player's fish. When the player fish's "dau" collider touches it
 * while the game is not over, it adds a third of the current level's maxScoreFishPlayer to the
 * fish's scores and lets HealthScript.checkAddFish react. It then spawns a short-lived particle
 * effect, plays a sound if effects are on, and removes its own parent object. The level comes from
 * GameManager on the "Scripts" object, and it selects which spawner component is read from the
 * "AddFish" object.
 */
using UnityEngine;

public class Up1Level : MonoBehaviour {
    /// <summary>
    /// Effect prefab copied at the pickup's position each time the item is eaten.
    /// </summary>
    public Transform prefabPraticle;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Only a collider object named exactly "dau" counts, and its parent is treated as the fish.
    /// That collider must therefore be a direct child of the fish root that carries HealthScript
    /// and the tag.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {

        // CompareTo returns 0 only for an equal string. The endGame check stops pickups from
        // scoring after the game has ended.
        if (col.gameObject.name.CompareTo("dau") == 0&&!GameObject.Find("Scripts").GetComponent<GameManager>().endGame)
        {
            GameObject fish = col.gameObject.transform.parent.gameObject;
            HealthScript fishHealthScript = (HealthScript)fish.GetComponent("HealthScript");
            // A fish not tagged Player passes through without effect and leaves the item in place.
            if (fish.tag.CompareTo("Player") == 0)
            {
                AddScore(fishHealthScript, fish);             
                AddPraticle();
                fishHealthScript.dopmoi = true;
                // Sound plays only when the stored sound_fx preference equals
                // MyConstan.Value_sound_fx_on; a missing key reads as 0.
                if(PlayerPrefs.GetInt("sound_fx") == MyConstan.Value_sound_fx_on)
                SoundEffectsHelper.Instance.MakeEatItem1UpSound();
                // This destroys the item's parent rather than this object, so the whole pickup
                // goes. AddPraticle above has already read this transform's position.
                Destroy(gameObject.transform.parent.gameObject);
            }
        }

    }
    //Thêm hiệu ứng cho thức ăn 1up

    void AddPraticle()
    {
        // The copy is placed at this item's world position and destroyed after 4 seconds, so each
        // effect is cleaned up on its own.
        Transform realPrefabPraticle;
        realPrefabPraticle = Instantiate(prefabPraticle);
        realPrefabPraticle.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        Destroy(realPrefabPraticle.gameObject, 4f);
    }

    /// <summary>
    /// Raises the eater's scores by a third of maxScoreFishPlayer, taken from the spawner that
    /// matches the current level. It then calls checkAddFish so HealthScript can react to the new
    /// total. For example, a maxScoreFishPlayer of 300 adds 100.
    /// </summary>
    public void AddScore(HealthScript healthScriptPlayer,GameObject player)
    {
        // Levels share spawner types through stacked case labels: 1–2 use AddFishLevel1, 3–4
        // AddFishLevel2, 5–6 AddFishLevel3, 9–10 AddFishLevel5, 11–12 AddFishLevel6, 13–14
        // AddFishLevel7, 19–26 AddFishLevel10, 27–30 and 35–40 AddFishLevel14, and 31–34
        // AddFishLevel16. A level with no case adds nothing and skips checkAddFish, though the
        // item is still destroyed.
        switch (GameObject.Find("Scripts").GetComponent<GameManager>().level)
        {
            case 1:

            case 2:
                // The spawner is found only if the "AddFish" object carries the type read for this
                // level, so the scene for each level must supply that type.
                AddFishLevel1 a1 = GameObject.Find("AddFish").GetComponent<AddFishLevel1>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a1.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 3:

            case 4:
                AddFishLevel2 a2 = GameObject.Find("AddFish").GetComponent<AddFishLevel2>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a2.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;

            case 5:

            case 6:
                AddFishLevel3 a3 = GameObject.Find("AddFish").GetComponent<AddFishLevel3>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a3.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 9:

            case 10:
                AddFishLevel5 a5 = GameObject.Find("AddFish").GetComponent<AddFishLevel5>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a5.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 11:

            case 12:
                AddFishLevel6 a6 = GameObject.Find("AddFish").GetComponent<AddFishLevel6>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a6.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 13:

            case 14:
                AddFishLevel7 a7 = GameObject.Find("AddFish").GetComponent<AddFishLevel7>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a7.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 19:

            // Levels 19 to 26 all read AddFishLevel10, split over four pairs of labels with
            // identical bodies.
            case 20:
                AddFishLevel10 a8 = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a8.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 21:

            case 22:
                AddFishLevel10 a9 = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a9.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;

            case 23:

            case 24:
                AddFishLevel10 a10 = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a10.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 25:

            case 26:
                AddFishLevel10 a11 = GameObject.Find("AddFish").GetComponent<AddFishLevel10>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a11.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;

            case 27:

            case 28:
                AddFishLevel14 a12 = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a12.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 29:

            case 30:
                AddFishLevel14 a13 = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a13.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;

            case 31:

            case 32:
                AddFishLevel16 a14 = GameObject.Find("AddFish").GetComponent<AddFishLevel16>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a14.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 33:

            case 34:
                AddFishLevel16 a15 = GameObject.Find("AddFish").GetComponent<AddFishLevel16>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a15.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 35:

            case 36:
                AddFishLevel14 a16 = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a16.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 37:

            case 38:
                AddFishLevel14 a17 = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a17.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
            case 39:

            case 40:
                AddFishLevel14 a18 = GameObject.Find("AddFish").GetComponent<AddFishLevel14>();
                healthScriptPlayer.scores = healthScriptPlayer.scores + a18.maxScoreFishPlayer / 3;
                healthScriptPlayer.checkAddFish(healthScriptPlayer, player);
                break;
        }
    }
}
