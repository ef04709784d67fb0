/*
 * Drives level scenes through a test host. Each test builds a level with PlayLevel1 and places
 * fish, items or popups at set positions. It then advances simulated time with Host.Run,
 * Host.Frame or RunUntil, and checks score, lives, level, scale, saved preferences, time scale and
 * the active scene. The helpers at the top read popup state either by Animator flag or by whether
 * an object is found, and Bite spawns an attacker just left of the player. Several tests call
 * Host.Reset and PlayerPrefs.DeleteAll before building the level again, so saved progress from the
 * first half does not carry into the second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Playing, winning, losing, the HUD and pause; and the rules they rest on.</summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// Reads the Animator's show flag, so a popup that exists but is hidden counts as not shown;
    /// unlike Active, it throws if the object is not found at all.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name).GetComponent<Animator>().GetBool("show");
    /// <summary>
    /// Returns null when no active object has the name, so it serves as a presence check in asserts
    /// and in RunUntil conditions.
    /// </summary>
    static GameObject Active(string name) => GameObject.Find(name);

    /// <summary>A fish of the given kind bites the player's body from the left.</summary>
    static HealthScript Bite(int kind = 3) => Fish(kind, -0.9f, 0);

    /// <summary>The fish follows the finger, the spawner keeps the sea full, eating gives level x 10 and a floating score.</summary>
    [Fact]
    public void PlayingLevel1()
    {
        var player = PlayLevel1(spawn: true);
        // With spawning on, 0.2 s is enough for the spawner to fill the sea to four fish of the
        // first kind, and one of them is named 1004.
        Host.Run(0.2f);
        Assert.Equal(4, Spawner.numberFish1curnet);
        var big = GameObject.Find("1004");
        // A FishScript_1 with a 0.5 s follow time makes this fish chase the player; its start
        // position is kept to prove that it moved.
        big.AddComponent<FishScript_1>().timeFllow = 0.5f;
        Vector3 start = big.transform.position;

        float x = player.transform.position.x;
        // A 100-pixel drag to the right must carry the player between 2.0 and 2.2 world units.
        Level1.Drag(new Vector2(427, 240), new Vector2(527, 240));
        Assert.InRange(player.transform.position.x - x, 2.0f, 2.2f);
        Assert.NotEqual(start, big.transform.position);
        Host.Run(0.6f);
        // Once the follow time has passed, the chaser's target equals the player's 2D position.
        Assert.Equal((Vector2)player.transform.position, big.GetComponent<FishScript>().taget);

        // Zero maximum counts stop the spawner from adding fish, so only the fish placed below are
        // in play.
        Spawner.maxNumbers = new int[4];
        var swimmer = Fish(0, 5, 3).GetComponent<FishScript>();
        swimmer.enabled = true;
        // Two frames of 0.02 s let the swimmer pick a velocity, and its size must lie between 0.35
        // and 0.45.
        Host.Frame(0.02f);
        Host.Frame(0.02f);
        Assert.InRange(swimmer.GetComponent<Rigidbody2D>().velocity.magnitude, 0.35f, 0.45f);
        // A kind-1 fish 0.6 to the right of the player is eaten. From a score of zero the meal
        // gives 20 and destroys the prey, and the floating score clone shows the same 20.
        var prey = Fish(1, player.transform.position.x + 0.6f, player.transform.position.y);
        Host.Run(0.3f);
        Assert.Equal(20, player.scores);
        Assert.False(prey);
        Assert.Equal(20, GameObject.Find("ScoreFish(Clone)").GetComponent<ScoreFishScript>().scores);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Growth steps pass a third and two thirds of the level's score, strictly, one step a meal.</summary>
    [Fact]
    public void PlayerGrowsPastAThirdAndTwoThirds()
    {
        var player = PlayLevel1();
        // Worked: from 40, a kind-0 meal adds 10 to reach 50, and the player steps to level 3.
        player.scores = 40;
        Fish(0, 0.6f, 0);
        Host.Run(0.3f);
        Assert.Equal(50, player.scores);
        Assert.Equal(3, player.level);
        // A second meal moves only one step, to level 5, with scale 1.4 times the 0.7 base.
        Fish(0, 0.6f, 0);
        Host.Run(0.3f);
        Assert.Equal(5, player.level);
        Assert.Equal(1.4f * 0.7f, player.transform.localScale.x, 3);
        // Worked: from 90, a kind-1 meal worth 20 gives 110, which takes the player to level 7
        // with scale 1.8 x 0.7 = 1.26.
        player.scores = 90;
        Fish(1, 0.6f, 0);
        Host.Run(0.3f);
        Assert.Equal(7, player.level);
        Assert.Equal(1.8f * 0.7f, player.transform.localScale.x, 3);

        // checkAddFish is called directly on a level-5 player reset to unit scale, under an
        // AddFishLevel10 spawner whose max player score is 150, and the scale must come back as
        // 1.26.
        Manager.level = 23;
        var add10 = GameObject.Find("AddFish").AddComponent<AddFishLevel10>();
        (add10.maxScoreFishPlayer, add10.scoreFish3, add10.scoreFish4, add10.prefabs) = (150, 4, 6, new GameObject[0]);
        player.level = 5;
        player.transform.localScale = Vector3.one;
        player.checkAddFish(player, player.gameObject);
        Assert.Equal(1.8f * 0.7f, player.transform.localScale.x, 3);
    }

    /// <summary>Items: speed up, a 1-up adds a third of the level's score, a pearl adds its points and comes back, a flower widens the light.</summary>
    [Fact]
    public void ItemsSpeedUpAddScoreAndWidenLight()
    {
        var player = PlayLevel1();
        var control = player.GetComponent<FishPlayerScript>();
        // The base speed is kept so the 1.5x boost can be checked.
        float speed = control.speed;
        var light = Level1.Add<LightScript>("lightPlayer");
        light.gameObject.AddComponent<Light>();
        (light.spotAngle, light.spotAngleMin) = (30, 20);
        var item = Level1.Add<ItemSpeedScript>("ItemSpeed");
        item.prefabThunder = Host.Prefab("Thunder").transform;
        var up = Level1.Add<Up1Level>("Up1", Level1.Obj("Food"));
        up.prefabPraticle = Host.Prefab("Sparks").transform;
        var trai = Level1.Add<TraiNewScript>("Trai");
        var pearl = Level1.Add<NgocScript>("Ngoc");
        (pearl.trai, pearl.point, pearl.scoreFishPrefab, trai.pearl, trai.delay) = (trai.gameObject, 40, Level1.Digits("Score", "scoreFish"), pearl.gameObject, 1f);
        var flower = Level1.Add<HoaSangScript>("HoaSang");
        flower.gameObject.AddComponent<Rigidbody2D>();
        // A second flower, far from the player and with speed 2, only drifts; only its velocity is
        // checked.
        var drifter = Level1.Add<HoaSangScript>("HoaSangDrifting");
        var drift = drifter.gameObject.AddComponent<Rigidbody2D>();
        (drifter.speed, drifter.transform.position) = (2, new Vector3(5, 3, 0));
        // The Food parent of the 1-up and the four items sit at x 0.28 with small colliders, so
        // the player at the origin touches all of them in the first frames.
        up.transform.parent.position = new Vector3(0.28f, 0, 0);
        foreach (var go in new Component[] { item, up, pearl, flower })
            (go.transform.position, go.gameObject.AddComponent<BoxCollider2D>().size) = (new Vector3(0.28f, 0, 0), new Vector2(0.3f, 0.3f));
        Level1.Activate();
        Host.Run(0.2f);
        // The speed item multiplies speed by 1.5, sets the boost flag and is destroyed.
        Assert.Equal((speed * 1.5f, true), (control.speed, control.isUpSpeed));
        // Worked: the 1-up adds 150 / 3 = 50 and the pearl adds 40, giving 90, which also lifts
        // the player to level 5.
        Assert.Equal(150 / 3 + 40, player.scores);
        Assert.Equal(5, player.level);
        Assert.False(item);
        Assert.False(GameObject.Find("Food"));
        // An eaten pearl is deactivated rather than destroyed, which is what lets it return.
        Assert.False(pearl.gameObject.activeSelf);
        Assert.True(light.spotAngle > 40);
        Assert.InRange(drift.velocity.magnitude, 1.9f, 4.1f);
        // The light follows the player's x.
        Assert.Equal(player.transform.position.x, light.transform.position.x);
        // The player is moved away and 1.2 s passes, longer than the 1 s delay, so the pearl comes
        // back active while the player is not on it, and Trai's type reads -1.
        player.transform.position = new Vector3(3, 3, 0);
        Host.Run(1.2f);
        Assert.True(pearl.gameObject.activeSelf);
        Assert.Equal(-1, trai.type);
    }

    /// <summary>On levels 7-8 an eaten group gives its score and the spawner sends a new group.</summary>
    [Fact]
    public void EatenGroupGivesItsScore()
    {
        var player = PlayLevel1();
        // Manager.level 7 selects the group-eating rules checked here.
        Manager.level = 7;
        var group = Host.Prefab("GroupFish1").AddComponent<GroupFishScript>();
        (group.numberFish, group.scoreGr, group.scoreFishPrefab) = (1, 50, Level1.Digits("Score", "scoreFish"));
        var member = Level1.Fish(Level1.Obj("1001", group.gameObject), 1, 0.8f);
        member.GetComponent<HealthScript>().scoreFishPrefab = group.scoreFishPrefab;
        member.AddComponent<FishScript>().inGroup = true;
        var spawner = GameObject.Find("AddFish").AddComponent<AddFishLevel4>();
        (spawner.prefabs, spawner.maxNumbers) = (new GameObject[] { null, null, null, null, null, group.gameObject }, new int[6]);
        spawner.maxNumbers[5] = 1;
        Host.Frame();
        var swimming = GameObject.Find("GroupFish1(Clone)");
        swimming.transform.position = new Vector3(0.6f, 0, 0);
        // Disabling the member's FishScript keeps it in place at x 0.6, where the player can eat
        // it.
        swimming.transform.GetChild(0).GetComponent<FishScript>().enabled = false;
        Assert.True(RunUntil(() => !swimming, 1f));
        // Eating the whole group brings the score from 0 to 60.
        Assert.Equal(60, player.scores);
        // One frame after the group is gone, the spawner counts one group again and a new clone
        // exists.
        Host.Frame();
        Assert.Equal(1, spawner.numberGroupFish1curnet);
        Assert.NotNull(GameObject.Find("GroupFish1(Clone)"));
    }

    /// <summary>A bigger fish costs a life and drops the score to its band; no second life is lost in the grace time.</summary>
    [Fact]
    public void BiteDropsScoreToItsBandWithGraceTime()
    {
        var player = PlayLevel1();
        player.scores = 120;
        // Worked: at 120 a bite costs a life and drops the score to its band, 100. A second bite
        // within 0.2 s falls in the grace time and changes nothing.
        Bite();
        Host.Run(0.2f);
        Assert.Equal((2, 100), (player.lifes, player.scores));
        Bite(2);
        Host.Run(0.2f);
        Assert.Equal(2, player.lifes);
        Assert.Empty(Host.Exceptions);

        // Waiting 3 s outlasts the grace time, so the next bite counts.
        Host.Run(3f);
        player.scores = 70;
        Bite();
        Host.Run(0.2f);
        // At 70 the score drops to 50, and the player is placed back at the origin in x and y.
        Assert.Equal((1, 50), (player.lifes, player.scores));
        Assert.Equal(Vector3.zero, new Vector3(player.transform.position.x, player.transform.position.y, 0));
        Host.Run(3f);
        player.scores = 30;
        Bite();
        Host.Run(0.2f);
        // At 30 the band is 0, and the last life goes.
        Assert.Equal((0, 0), (player.lifes, player.scores));
    }

    /// <summary>A spiny fish costs its level x 10 points; a bomb costs a life and goes.</summary>
    [Fact]
    public void SpinyFishAndBombsHurt()
    {
        var player = PlayLevel1();
        player.scores = 50;
        // Worked: a spiny kind-1 fish, eaten from 50, takes 20 instead of giving it, leaving 30.
        Fish(1, 0.6f, 0).isCaGai = true;
        Host.Run(0.3f);
        Assert.Equal(30, player.scores);

        // The bomb is a collider carrying a Bomb component whose effect prefab must appear when
        // the bomb hits.
        var bomb = Level1.Add<BoxCollider2D>("Bomb", null, "bomb");
        bomb.gameObject.AddComponent<Bomb>().effectPrefab = Host.Prefab("BombEffect");
        Level1.Activate();
        Host.Run(0.2f);
        // The bomb takes one of the three starting lives, is destroyed, and leaves its effect
        // clone behind.
        Assert.Equal(2, player.lifes);
        Assert.False(bomb);
        Assert.NotNull(GameObject.Find("BombEffect(Clone)"));
    }

    /// <summary>With fewer than 3 lives the win shows at once: score saved, next level unlocked, coins = score / 10, complete popup, continue.</summary>
    [Fact]
    public void WinningLevel1()
    {
        var player = PlayLevel1();
        // With fewer than three lives the mermaid wait is skipped, so the win popup appears within
        // a second.
        player.lifes = 2;
        player.scores = 157;
        Assert.True(RunUntil(() => Shown("WinPopup"), 1f));
        // Worked: the unlocked level is saved as 2 and the score as 157, and coins are 157 / 10 =
        // 15 by integer division.
        Assert.Equal((2, 157, 15), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("coin")));
        Assert.True(RunUntil(() => Shown("PopupComplete"), 4f));
        Assert.Contains("15", GameObject.Find("TextCoinWin").GetComponent<UnityEngine.UI.Text>().text);
        var panel = GameObject.Find("Canvas").transform.Find("PanelYourScoreWin(Clone)");
        // The score panel is waited on for up to 3 s until its text reads 157.
        Assert.True(RunUntil(() => panel.GetComponent<ScoreWin>().textScore.text == "157", 3f));
        Assert.True(Host.Press("ButtonContinue"));
        Host.Frame();
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    /// <summary>With 3 lives the win waits for the mermaid to cross; the unlocked level rises once, only from the newest level.</summary>
    [Fact]
    public void MermaidWinAndUnlockedLevel()
    {
        var player = PlayLevel1();
        player.scores = 150;
        // With full lives, 0.5 s after reaching 150 the mermaid flag is set but the win popup is
        // not yet shown.
        Host.Run(0.5f);
        Assert.True(Manager.isTienCa);
        Assert.False(Shown("WinPopup"));
        Assert.True(RunUntil(() => Shown("WinPopup"), 10f));
        // The win shows only once TienCa has reached x 5 or beyond.
        Assert.True(GameObject.Find("TienCa").transform.position.x >= 5f);
        Host.Run(1f);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));

        // For the second half, the scene and prefs are reset and level 5 is marked unlocked before
        // level 1 is won.
        Host.Reset("Level1");
        PlayerPrefs.DeleteAll();
        player = PlayLevel1();
        PlayerPrefs.SetInt("level", 5);
        player.lifes = 1;
        player.scores = 150;
        Host.Run(1f);
        Assert.True(Manager.endGame);
        // The unlocked level stays at 5, because winning an older level does not raise it.
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    /// <summary>Rate levels show the rate popup and skip the full-screen ad; the gift popup opens when the unlocked level reaches 5.</summary>
    [Fact]
    public void RateAndGiftLevels()
    {
        // On level 2 the complete popup's rate object is active.
        PlayLevel1(level: 2);
        Assert.True(GameObject.Find("PopupComplete").GetComponent<MenuGameCompleteScript>().rateObj.activeSelf);

        Host.Reset("Level4");
        PlayerPrefs.DeleteAll();
        var player = PlayLevel1();
        Manager.level = 4;
        PlayerPrefs.SetInt("level", 4);
        // A gift popup is created under SettingGame and stored in its popupGift field, so the win
        // can open it.
        Level1.Popup<UnityEngine.UI.Image>(GameObject.Find("SettingGame"), "PopupGift", out SettingGame.instance.popupGift);
        // Level 4 does not show the rate object.
        Assert.False(GameObject.Find("PopupComplete").GetComponent<MenuGameCompleteScript>().rateObj.activeSelf);
        player.lifes = 1;
        player.scores = 150;
        Assert.True(RunUntil(() => GameObject.Find("PopupGift(Clone)") != null, 5f));
        // Winning level 4 unlocks level 5, and reaching 5 opens the gift popup.
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    /// <summary>
    /// Sets lives to zero and waits up to 1 s for either the extra-life or the game-over popup,
    /// then runs one more frame before any button is pressed.
    /// </summary>
    static void LoseAllLives(HealthScript player)
    {
        player.lifes = 0;
        RunUntil(() => Active("PopupExtraLife") || Active("PopupGameOver"), 1f);
        Host.Frame();
    }

    /// <summary>At no lives the extra-life video gives a life back, twice; then game over with retry, map and menu.</summary>
    [Fact]
    public void LosingLevel1()
    {
        var player = PlayLevel1();
        // Each of the two offers pauses time; watching the video restores one life and sets time
        // scale back to 1.
        for (int offer = 0; offer < 2; offer++)
        {
            LoseAllLives(player);
            Assert.NotNull(Active("PopupExtraLife"));
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Host.Press("ButtonVideoLife"));
            Host.Frame();
            Assert.Equal((1, 1f), (player.lifes, Time.timeScale));
            Assert.Null(Active("PopupExtraLife"));
        }
        // The third loss brings no offer: game over shows, endGame is set, and the share label
        // reads Share.
        LoseAllLives(player);
        Assert.NotNull(Active("PopupGameOver"));
        Assert.True(Manager.endGame);
        Assert.Equal("Share", GameObject.Find("Label").GetComponent<UnityEngine.UI.Text>().text);
        Host.Frame();
        // Each button is tried from a fresh level. After its scene is checked, the level is
        // rebuilt, all lives are lost again, and the extra-life popup is closed to reach game over
        // for the next button.
        foreach (var (button, scene) in new[] { ("ButtonRetry", "Level1"), ("ButtonMap", "MapLoading2"), ("ButtonMenu", "Begin") })
        {
            Assert.True(Host.Press(button));
            Host.Frame();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Host.Reset("Level1");
            PlayerPrefs.DeleteAll();
            player = PlayLevel1();
            LoseAllLives(player);
            Assert.True(Host.Press("ButtonCloseLife"));
            Assert.True(RunUntil(() => Active("PopupGameOver"), 3f));
            Host.Frame();
        }
    }

    /// <summary>With ads removed the loss is final at once; skipping the level costs 1000 coins, with fewer the shop opens.</summary>
    [Fact]
    public void NoAdsLossAndSkipLevel()
    {
        var player = PlayLevel1();
        // With NoAds saved, no extra-life offer is made; the saved level 4 is what skipping
        // raises.
        PlayerPrefs.SetInt("NoAds", 1);
        PlayerPrefs.SetInt("level", 4);
        LoseAllLives(player);
        Assert.Null(Active("PopupExtraLife"));
        Assert.NotNull(Active("PopupGameOver"));
        Host.Frame();
        // Worked: 999 coins, one short of 1000, opens the shop and keeps level 4. One more coin
        // pays exactly 1000, leaving 0, saving level 5 and loading Level5.
        CoinManager.instance.UpdateCoin(999);
        Assert.True(Host.Press("ButtonSkipLevel"));
        Host.Frame();
        Assert.NotNull(GameObject.Find("PopupShop(Clone)"));
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        CoinManager.instance.UpdateCoin(1);
        Assert.True(Host.Press("ButtonSkipLevel"));
        Host.Frame();
        Assert.Equal((5, 0), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("coin")));
        Assert.Equal("Level5", SceneManager.GetActiveScene().name);
    }

    /// <summary>Lives and score digits follow the fish; pause (button or tap) stops time; continue, options and back to the map.</summary>
    [Fact]
    public void HudAndPause()
    {
        var player = PlayLevel1(5000);
        var lives = Level1.Add<LifeScript>("Lives");
        // Four distinct sprites let the shown sprite identify the lives count by its index.
        lives.sprites = DistinctSprites(4);
        lives.gameObject.AddComponent<SpriteRenderer>();
        var tap = Level1.Add<MenuPlayingScript>("PauseTap");
        (tap.pausePopUp, tap.transform.position) = (GameObject.Find("MenuTopRight").GetComponent<MenuTopRight>().pausePopUp, new Vector3(7, 4, 0));
        tap.gameObject.AddComponent<BoxCollider2D>();
        var options = tap.pausePopUp.GetComponent<MenuPause>().popupOption.AddComponent<MenuOptionPlay>();
        options.optionPanel = options.gameObject;
        (options.back, options.btTouch, options.btGamepad) = (Level1.Btn("ButtonBackOption", options.gameObject), Level1.Btn("ButtonTouchOption", options.gameObject), Level1.Btn("ButtonGamepadOption", options.gameObject));
        (options.btMusicBg, options.btSoundFx, options.btSensor) = (Level1.Btn("ButtonMusicOption", options.gameObject), Level1.Btn("ButtonSoundOption", options.gameObject), Level1.Btn("ButtonSensorOption", options.gameObject));
        Level1.Activate();
        player.scores = 1234;
        player.lifes = 2;
        Host.Run(0.5f);
        // Two lives show the text 2 and sprite index 2.
        Assert.Equal("2", GameObject.Find("TextLifes").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Same(lives.sprites[2], lives.GetComponent<SpriteRenderer>().sprite);
        // The six digit objects Point0 to Point5 hold the score padded with zeros, so 1234 reads
        // 001234.
        Assert.Equal("001234", string.Concat(Enumerable.Range(0, 6).Select(k => GameObject.Find("Point" + k).GetComponent<PointScript>().hang)));

        Assert.True(Host.Press("ButtonPause"));
        Assert.Equal(0f, Time.timeScale);
        Host.Frame();
        Assert.True(Host.Press("ButtonContinuePause"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Active("PopupPause"));
        // Tapping the collider at (7, 4) pauses the game the same way the button does.
        Tap(7, 4);
        Assert.Equal(0f, Time.timeScale);
        // The options screen replaces the pause popup while time stays stopped.
        Assert.True(Host.Press("ButtonOptionPause"));
        Host.Frame();
        Assert.Null(Active("PopupPause"));
        Assert.True(Host.Press("ButtonSoundOption") && Host.Press("ButtonGamepadOption"));
        // Turning sound off saves sound_fx as 2, and choosing gamepad saves typeControler as 3.
        Assert.Equal((2, 3), (PlayerPrefs.GetInt("sound_fx"), PlayerPrefs.GetInt("typeControler")));
        Assert.True(Host.Press("ButtonBackOption"));
        // Back from options resumes time, and with gamepad control the player's joystick is shown.
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Active("PopupOption"));
        Assert.True(player.GetComponent<FishJoystick>().joystick.gameObject.activeSelf);
        GameObject.Find("MenuTopRight").GetComponent<MenuTopRight>().clickPause();
        Host.Frame();
        Assert.True(Host.Press("ButtonBackPause"));
        Host.Frame();
        // Back from pause goes to the map and leaves time scale at 1.
        Assert.Equal(("MapLoading2", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
    }

    /// <summary>The drag-delta touch control moves the fish by each step of the finger and stops when it lifts.</summary>
    [Fact]
    public void DragDeltasMoveTheFish()
    {
        var player = PlayLevel1();
        // The default control is disabled so that only FishPlayerNew moves the fish.
        player.GetComponent<FishPlayerScript>().enabled = false;
        var control = player.gameObject.AddComponent<FishPlayerNew>();
        (control.speed, control.joyStick) = (3, player.GetComponent<FishJoystick>().joystick.gameObject);
        Host.Touch(new Vector2(100, 100), TouchPhase.Began);
        Host.Frame();
        // Worked: ten moves of 10 pixels, 100 in all, carry the fish between 1.5 and 1.7 units.
        for (int px = 110; px <= 200; px += 10) { Host.Touch(new Vector2(px, 100), TouchPhase.Moved); Host.Frame(); }
        Assert.InRange(player.transform.position.x, 1.5f, 1.7f);
        // After the finger lifts the fish coasts only a little, staying below 1.9, and the
        // joystick is hidden.
        Host.Touch(new Vector2(200, 100), TouchPhase.Ended);
        Host.Run(0.5f);
        Assert.InRange(player.transform.position.x, 1.5f, 1.9f);
        Assert.False(control.joyStick.activeSelf);
        Host.Touch(new Vector2(200, 100), TouchPhase.Began);
        Host.Frame();
        // The reverse drag of 100 pixels brings the fish back to within 0.2 of x 0.
        for (int px = 190; px >= 100; px -= 10) { Host.Touch(new Vector2(px, 100), TouchPhase.Moved); Host.Frame(); }
        Assert.InRange(player.transform.position.x, -0.2f, 0.2f);
    }
}
