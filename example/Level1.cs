/*
 * Builds Level 1's scene object by object, for a host that has no scene files. Obj records each
 * root in roots and switches it off, so no script's Awake runs until Activate switches the roots
 * back on in the order they were made. Hidden takes a root off that list so it stays off for the
 * game to show later. Fish, Digits, Popup and Services are the building blocks Build combines, and
 * Build sets every inspector field before Activate. ScreenPoint and Drag turn a world position
 * into screen pixels and feed finger 0 to the host one frame at a time.
 */
using System.Collections.Generic;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for Level 1: builds the scene the scripts look up, as Unity would load it. Objects
/// are built inactive, their inspector fields set, then activated in order (those others find in
/// Awake first).
/// </summary>
public static class Level1
{
    /// <summary>
    /// Inactive roots waiting for Activate, in creation order. It is static, so it lasts across
    /// Build calls until Activate clears it.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// One 100 by 100 sprite with its pivot at the center, shared by every sprite slot the scene
    /// fills.
    /// </summary>
    public static readonly Sprite Blank = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));

    /// <summary>A scene object; a root stays inactive until Activate.</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // A root is switched off at once, so components added to it later do not wake until
        // Activate. A child stays active itself, keeps its local position (false) and wakes with
        // its root.
        if (parent == null) { go.SetActive(false); roots.Add(go); }
        else go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component =>
        Obj(name, parent, tag).AddComponent<T>();

    public static Button Btn(string name, GameObject parent)
    {
        var b = Add<Button>(name, parent);
        b.gameObject.AddComponent<Image>();
        return b;
    }

    public static Text Txt(string name, GameObject parent) => Add<Text>(name, parent);

    /// <summary>A fish body: sprite, body, box and the "dau" head that bites.</summary>
    public static GameObject Fish(GameObject go, int level, float size)
    {
        go.AddComponent<SpriteRenderer>().sprite = Blank;
        go.AddComponent<Rigidbody2D>();
        // The body box is size wide and 0.6 size tall; for size 1 that is 1 by 0.6.
        go.AddComponent<BoxCollider2D>().size = new Vector2(size, size * 0.6f);
        go.AddComponent<Animator>();
        // The "dau" child box is 0.3 size square and offset 0.4 size along x. For size 1.4 it is
        // 0.42 square at x 0.56, the value Build gives that fish's centerDauXXuoi.
        var head = Add<BoxCollider2D>("dau", go);
        head.size = new Vector2(size * 0.3f, size * 0.3f);
        head.offset = new Vector2(size * 0.4f, 0);
        go.AddComponent<HealthScript>().level = level;
        return go;
    }

    /// <summary>A prefab of digit sprites: a root holding the number and six digit children.</summary>
    public static Transform Digits(string name, string tag)
    {
        // The root comes from Host.Prefab and is not in roots, so Activate never touches it; the
        // root gets the tag and its own ScoreFishScript.
        var root = Host.Prefab(name);
        root.tag = tag;
        root.AddComponent<ScoreFishScript>();
        // Six children, k 0 to 5, each with ten Blank sprites and a SpriteRenderer.
        for (int k = 0; k < 6; k++)
        {
            var digit = Add<ScoreFishScript>("digit" + k, root);
            digit.k = k;
            digit.sprites = Sprites(10);
            digit.gameObject.AddComponent<SpriteRenderer>();
        }
        return root.transform;
    }

    /// <summary>
    /// n copies of Blank, for fields that expect one sprite per entry.
    /// </summary>
    public static Sprite[] Sprites(int n)
    {
        var s = new Sprite[n];
        for (int i = 0; i < n; i++) s[i] = Blank;
        return s;
    }

    /// <summary>A PopupOpener for a popup prefab carrying Popup and a close button.</summary>
    public static T Popup<T>(GameObject opener, string name, out PopupOpener popupOpener) where T : Component
    {
        // Popup's Awake adds Close to btClose's click, so btClose is filled here on the prefab
        // with a child button named after it.
        var prefab = Host.Prefab(name);
        prefab.AddComponent<Popup>().btClose = Btn("ButtonClose" + name, prefab);
        // The opener goes on the caller's object and comes back through out. The return value is
        // the prefab's own T, so the caller can set its fields.
        popupOpener = opener.AddComponent<PopupOpener>();
        popupOpener.popupPrefab = prefab;
        return prefab.AddComponent<T>();
    }

    /// <summary>The services every scene holds: canvas, camera, coins, ads, sounds, settings.</summary>
    public static void Services()
    {
        Add<Canvas>("Canvas");
        // Tagged MainCamera so Camera.main finds it, and placed at z -10 to face the z 0 plane.
        Add<Camera>("Main Camera", null, "MainCamera").transform.position = new Vector3(0, 0, -10);
        Add<CoinManager>("CoinManager");
        var ads = Add<ShowAdsManager>("ShowAds");
        // out writes the opener straight into the ads field. That opener's popupPrefab then takes
        // a Text child as PopupCheckInternet's text.
        Popup<PopupCheckInternet>(ads.gameObject, "PopupCheckInternet", out ads.popupCheckInternet).text = Txt("Text", ads.popupCheckInternet.popupPrefab);
        var setting = Add<SettingGame>("SettingGame", null, "SettingGame");
        // shopOpener is kept for BackgroundManager, whose UnlockScene opens this shop when coins
        // fall short.
        var shop = Popup<PopupShop>(setting.gameObject, "PopupShop", out var shopOpener);
        shop.btVideo = Btn("ButtonShopVideo", shop.gameObject);
        shop.bt5000 = Btn("Button5000", shop.gameObject);
        shop.bt12000 = Btn("Button12000", shop.gameObject);
        shop.bt25000 = Btn("Button25000", shop.gameObject);
        shop.bt100000 = Btn("Button100000", shop.gameObject);
        shop.btUnlockScene = Btn("ButtonUnlockScene", shop.gameObject);
        shop.btUnlockFish = Btn("ButtonUnlockFish", shop.gameObject);
        shop.btUnlockRestore = Btn("ButtonRestore", shop.gameObject);
        var backgrounds = Add<BackgroundManager>("BackgroundManager");
        backgrounds.shopPopup = shopOpener;
        // Scene 0 is free. UnlockScene(1) with 300 coins opens the shop and returns false; with
        // 600 coins it leaves 100 and saves keyScene2.
        backgrounds.prices = new[] { 0, 500, 1000 };
        // One sprite per price. BackgroundManager.Start indexes this array by the saved scene
        // index, so that index must be 0, 1 or 2.
        backgrounds.backgrounds = Sprites(3);
        Add<AudioSource>("Sounds").gameObject.AddComponent<SoundScript>();
        Add<AudioSource>("SoundEffects").gameObject.AddComponent<SoundEffectsHelper>();
        Add<GoogleLeaderboard>("GoogleLeaderboard");
        Add<GameCenter>("GameCenter");
        Add<UnityAnalyticsManager>("UnityAnalytics");
        Add<FacebookManager>("FacebookManager");
        Add<Purchaser>("Purchaser");
    }

    /// <summary>The screen point where Camera.main shows a world point.</summary>
    public static Vector2 ScreenPoint(Vector3 world)
    {
        // Uses orthographicSize as half the view's height in world units and scales it by the
        // screen's aspect to get half the width. z is ignored.
        var cam = Camera.main;
        Vector3 d = world - cam.transform.position;
        float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
        // Maps -w..w and -h..h around the camera onto 0..width and 0..height. On an 800 by 600
        // screen with size 5, w is 6.67, so world x 6.67 at the camera's y gives (800, 300).
        return new Vector2((d.x / w + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height);
    }

    /// <summary>Finger 0 goes down at from, moves to to in steps of 10 pixels a frame, and lifts.</summary>
    public static void Drag(Vector2 from, Vector2 to)
    {
        // Each touch is followed by a frame, so the scripts see every phase in its own Update.
        Host.Touch(from, TouchPhase.Began);
        Host.Frame();
        // The step splits the distance into whole 10-pixel parts, at least one: 25 pixels gives 2
        // steps of 12.5, and 5 pixels gives one step of 5. Moved is sent at the start first and
        // then after each step, so from 0 to 25 it is sent at 0, 12.5 and 25.
        for (Vector2 step = (to - from) / System.Math.Max(1, (int)((to - from).magnitude / 10)); ; from += step)
        {
            Host.Touch(from, TouchPhase.Moved);
            Host.Frame();
            // The break comes after the Moved at the end point, so a drag of zero length sends a
            // single Moved.
            if ((to - from).magnitude < 1f) break;
        }
        Host.Touch(from, TouchPhase.Ended);
        Host.Frame();
        Host.EndTouch();
    }

    /// <summary>Leaves a built root inactive when the rest is activated.</summary>
    public static void Hidden(GameObject go) => roots.Remove(go);

    /// <summary>Activates the built objects in the order they were made.</summary>
    public static void Activate()
    {
        // SetActive runs each root's Awake as the root switches on, so roots made earlier wake
        // first. Roots passed to Hidden are no longer in the list.
        foreach (var go in roots) go.SetActive(true);
        // Cleared so a later Build starts with no leftover roots.
        roots.Clear();
    }

    /// <summary>Builds Level 1 (after Host.Reset), won at maxScores points; level 2 plays the same scene.</summary>
    public static void Build(int maxScores = 150, int level = 1)
    {
        // GameManager is the first root, so it wakes before every service and fish. FishJoystick
        // finds it by the name "Scripts".
        var gm = Add<GameManager>("Scripts");
        gm.level = level;
        gm.maxScores = maxScores;
        Services();
        var effects = Add<SpecialEffectsHelper>("SpecialEffects");
        effects.bubblesEffect = Host.Prefab("Bubbles");
        Obj("touchPoint");
        // BackgroundManager.Start finds "BachGround" by name and sets its sprite to the chosen
        // scene.
        Add<SpriteRenderer>("BachGround");
        Obj("Bg_Score");
        Add<Animator>("WinPopup");
        var scoreWin = Host.Prefab("PanelYourScoreWin").AddComponent<ScoreWin>();
        scoreWin.textScore = Txt("TextScore", scoreWin.gameObject);
        Host.RegisterResource("UI/PanelYourScoreWin", scoreWin.gameObject);

        // Hidden at the end, so it stays inactive; GameManager reaches it through gm.tienCa.
        var tienCa = Add<TienCaScript>("TienCa");
        tienCa.maxX = 6f;
        tienCa.transform.position = new Vector3(-9, 3, 0);
        gm.tienCa = tienCa.gameObject;

        // The popups of the end of a level: complete (shown by its animator), extra life, game over.
        var complete = Add<MenuGameCompleteScript>("PopupComplete");
        complete.gameObject.AddComponent<Animator>();
        gm.popUpGameComplete = complete.gameObject;
        complete.btMore = Btn("ButtonMore", complete.gameObject);
        complete.btContinue = Btn("ButtonContinue", complete.gameObject);
        complete.btMapinfo = Btn("ButtonMapWin", complete.gameObject);
        complete.btRate = Btn("ButtonRate", complete.gameObject);
        complete.textCoin = Txt("TextCoinWin", complete.gameObject);
        complete.btShare = Btn("ButtonShareWin", complete.gameObject);
        complete.btVideo = Btn("ButtonVideoWin", complete.gameObject);
        complete.btRank = Btn("ButtonRank", complete.gameObject);
        complete.btInvite = Btn("ButtonInviteWin", complete.gameObject);
        // RatePopup is switched off on its own, so it stays hidden after its root activates. Its
        // buttons and text are wired while it is off.
        complete.rateObj = Obj("RatePopup", complete.gameObject);
        complete.rateObj.SetActive(false);
        complete.btRateNow = Btn("ButtonRateNow", complete.rateObj);
        complete.btCloseRatePopup = Btn("ButtonCloseRate", complete.rateObj);
        complete.textRateContent = Txt("TextRate", complete.rateObj);

        // Hidden at the end. Its buttons sit under a Panel child, while the invite button, coin
        // text and skip-level popup hang from the popup itself.
        var over = Add<MenuGameOver>("PopupGameOver");
        gm.popUpGameOver = over.gameObject;
        over.imageTextGameOver = Add<Image>("Title", over.gameObject);
        var panel = Obj("Panel", over.gameObject);
        over.btYes = Btn("ButtonRetry", panel);
        over.btNo = Btn("ButtonMap", panel);
        over.btMenu = Btn("ButtonMenu", panel);
        over.btVideo = Btn("ButtonVideoLose", panel);
        over.btShare = Btn("ButtonShareLose", panel);
        Obj("Icon", over.btShare.gameObject);
        Txt("Label", over.btShare.gameObject);
        Obj("Badge", over.btShare.gameObject);
        over.btInvite = Btn("ButtonInviteLose", over.gameObject);
        over.textCoin = Txt("TextCoinLose", over.gameObject);
        over.popupSkipLevel = Obj("PopupSkipLevel", over.gameObject);
        over.btYesSkipLevel = Btn("ButtonSkipLevel", over.popupSkipLevel);
        over.btNoSkipLevel = Btn("ButtonNoSkipLevel", over.popupSkipLevel);

        var life = Add<MenuShowPopupVideoAd>("PopupExtraLife");
        gm.popupShowAdGetLife = life.gameObject;
        // The popup names itself as the video popup, and popupGameOver points at the game over
        // popup built above.
        life.popupShowVideoAd = life.gameObject;
        life.popupGameOver = over.gameObject;
        life.grButton = Obj("Buttons", life.gameObject);
        life.btClose = Btn("ButtonCloseLife", life.grButton);
        life.btShowVideoAd = Btn("ButtonVideoLife", life.grButton);

        // The fish: the player and the four kinds AddFishLevel1 keeps swimming.
        var joystick = Add<Joystick>("Joystick");
        var scoreFish = Digits("ScoreFish", "scoreFish");
        // The player is a level 3 fish of size 1, so its head offset of 0.4 matches centerDauXXuoi
        // below. It carries the "Player" tag that FindGameObjectWithTag looks up.
        var player = Fish(Obj("Player", null, "Player"), 3, 1f);
        var health = player.GetComponent<HealthScript>();
        health.timeLifeDelay = 2;
        health.scale1 = new Vector3(1.4f, 1.4f, 1);
        health.scale2 = new Vector3(1.8f, 1.8f, 1);
        var control = player.AddComponent<FishPlayerScript>();
        control.speed = 3;
        // Both this and the spawner's maxScoreFishPlayer take maxScores; with 150 the growth
        // points are 50 and 100.
        control.maxScore = maxScores;
        control.centerDauXXuoi = 0.4f;
        control.joyStick = joystick.gameObject;
        // FishJoystick and FishPlayerScript both sit on the player, and the saved "typeControler"
        // decides which one moves it.
        player.AddComponent<FishJoystick>().joystick = joystick;

        var spawner = Add<AddFishLevel1>("AddFish");
        spawner.maxScoreFishPlayer = maxScores;
        spawner.scoreFish3 = 4;
        spawner.scoreFish4 = 6;
        // At most 4, 3, 1 and 1 of kinds 0-3 swim at once, nine fish in all. Because prefabs has
        // four entries, kinds 4-6 never spawn.
        spawner.maxNumbers = new[] { 4, 3, 1, 1 };
        int[] levels = { 1, 2, 4, 6 };
        spawner.prefabs = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The prefabs are named "1001".."1004", the names AddFishLevel gives their clones.
            // Their sizes are 0.8, 1.1, 1.4 and 1.7, for levels 1, 2, 4 and 6.
            var fish = Fish(Host.Prefab((1001 + i).ToString()), levels[i], 0.8f + 0.3f * i);
            fish.GetComponent<HealthScript>().scoreFishPrefab = scoreFish;
            var swim = fish.AddComponent<FishScript>();
            swim.speed = 1f;
            swim.maxY = 4f;
            // 0.4 times the size, which is the head offset Fish gave this body: 0.32 for the first
            // kind and 0.68 for the last.
            swim.centerDauXXuoi = 0.4f * (0.8f + 0.3f * i);
            spawner.prefabs[i] = fish;
        }

        var eatable = Add<PopUpFishAbleEat>("popUpFishEatAble");
        eatable.gameObject.AddComponent<SpriteRenderer>();
        eatable.grfish = new GameObject[4];
        for (int i = 0; i < 4; i++) eatable.grfish[i] = Obj("fish" + i, eatable.gameObject);

        // The HUD: lives, pause and the score digits.
        var hud = Add<MenuTopRight>("MenuTopRight");
        hud.btPause = Btn("ButtonPause", hud.gameObject);
        hud.textLifes = Txt("TextLifes", hud.gameObject);
        hud.menuRight = Obj("MenuRight", hud.gameObject);
        // The pause popup and its option popup are roots kept inactive by Hidden; the HUD and the
        // pause menu hold them by reference.
        var pause = Add<MenuPause>("PopupPause");
        Hidden(pause.gameObject);
        hud.pausePopUp = pause.gameObject;
        pause.popupPause = pause.gameObject;
        pause.btContinue = Btn("ButtonContinuePause", pause.gameObject);
        pause.btBack = Btn("ButtonBackPause", pause.gameObject);
        pause.btOption = Btn("ButtonOptionPause", pause.gameObject);
        pause.popupOption = Obj("PopupOption");
        Hidden(pause.popupOption);
        // Six separate roots with k 0 to 5, each with ten Blank sprites.
        for (int k = 0; k < 6; k++)
        {
            var digit = Add<PointScript>("Point" + k);
            digit.k = k;
            digit.sprites = Sprites(10);
            digit.gameObject.AddComponent<SpriteRenderer>();
        }

        // Everything is wired before Activate, so each Awake sees finished fields; these three
        // roots stay off.
        Hidden(over.gameObject);
        Hidden(life.gameObject);
        Hidden(tienCa.gameObject);
        Activate();
    }
}
