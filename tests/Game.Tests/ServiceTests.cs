/*
 * Tests that build small scenes from named objects, attach the game's components, step a simulated
 * host frame by frame and then check the results. The checks cover saved PlayerPrefs,
 * Time.timeScale, object positions, button colours, active flags and the log text captured by
 * Output. The helper methods wire buttons and fields by the same names that Host.Press and
 * GameObject.Find look up later, so a renamed object breaks its test. PlayerPrefs, the time scale
 * and singletons such as LanguageManager.Instance and NotifiManager.Instance are shared between
 * tests, and Dispose sets the language back after each test.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Control types, tutorial, more games, reminders, sharing, ads and sound, leaderboards, screen fitting.</summary>
public class ServiceTests : GameTest, IDisposable
{
    /// <summary>
    /// xUnit builds one instance of this class per test and disposes it afterwards, so the language
    /// goes back to English even after tests that change it.
    /// </summary>
    public void Dispose() => LanguageManager.Instance.ChangeLanguage("en");

    /// <summary>
    /// Attaches a MenuControls with an Animator and four child buttons. Each button's name is the
    /// one Host.Press uses to find it.
    /// </summary>
    static MenuControls Controls()
    {
        var m = Level1.Add<MenuControls>("PanelControl");
        m.gameObject.AddComponent<Animator>();
        (m.btSensor, m.btGamePad, m.btTouch, m.btShowHide) = (Level1.Btn("ButtonSensor", m.gameObject),
            Level1.Btn("ButtonGamePad", m.gameObject), Level1.Btn("ButtonTouch", m.gameObject), Level1.Btn("ButtonShowHide", m.gameObject));
        return m;
    }

    /// <summary>
    /// Returns the Joystick held by the player's FishJoystick. The stick's active flag shows
    /// whether gamepad control is on.
    /// </summary>
    static Joystick Stick(HealthScript player) => player.GetComponent<FishJoystick>().joystick;

    /// <summary>The level's control menu saves and colours the type; stick, tilt and drag each move the fish.</summary>
    [Fact]
    public void ControlTypeChosenInLevelMovesFish()
    {
        var player = PlayLevel1();
        var menu = Controls();
        Level1.Activate();
        Host.Frame();
        var stick = Stick(player);
        // The stick's centre is placed at (100,100), so the touch at (150,100) further down lies
        // 50 px to its right.
        stick.center = new Vector2(100, 100);
        // Before any button is pressed the touch control is the one marked green.
        Assert.Equal(Color.green, menu.btTouch.image.color);

        Assert.True(Host.Press("ButtonGamePad"));
        // Choosing the gamepad saves type 3, leaves time running and shows the stick.
        Assert.Equal((3, 1f, true), (PlayerPrefs.GetInt("typeControler"), Time.timeScale, stick.gameObject.activeSelf));
        Assert.Equal((Color.green, Color.white), (menu.btGamePad.image.color, menu.btTouch.image.color));
        float x = player.transform.position.x;
        // A stationary touch 50 px right of the stick centre, held for one second, should move the
        // fish about 2.5 units right. The allowed range is 2.3 to 2.7.
        Host.Touch(new Vector2(150, 100), TouchPhase.Stationary);
        Host.Run(1f);
        Host.EndTouch();
        Assert.InRange(player.transform.position.x - x, 2.3f, 2.7f);

        // ShowHide pauses the game by setting timeScale to 0. Picking a control type resumes it.
        Assert.True(Host.Press("ButtonShowHide"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Host.Press("ButtonSensor"));
        // Tilt control saves type 2 and hides the stick.
        Assert.Equal((2, 1f, false), (PlayerPrefs.GetInt("typeControler"), Time.timeScale, stick.gameObject.activeSelf));
        Assert.Equal((Color.green, Color.white), (menu.btSensor.image.color, menu.btGamePad.image.color));
        float y = player.transform.position.y;
        // A downward tilt of 0.4 held for one second lowers the fish by about 2 units, between 1.8
        // and 2.2.
        Host.Acceleration = new Vector3(0, -0.4f, 0);
        Host.Run(1f);
        Host.Acceleration = Vector3.zero;
        Assert.InRange(y - player.transform.position.y, 1.8f, 2.2f);

        // The menu is opened again before Touch is pressed. This repeats the order used for the
        // sensor button.
        Host.Press("ButtonShowHide");
        Host.Press("ButtonTouch");
        Assert.Equal(1, PlayerPrefs.GetInt("typeControler"));
        var p = player.transform.position;
        // Dragging 100 screen pixels to the right, starting from the fish's own screen point,
        // moves it 1.5 to 2.2 world units.
        Level1.Drag(Level1.ScreenPoint(p), Level1.ScreenPoint(p) + new Vector2(100, 0));
        Assert.InRange(player.transform.position.x - p.x, 1.5f, 2.2f);
        // Host.Exceptions collects errors raised while frames run. Empty means no component threw
        // at any step above.
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>At the end of the game the stick no longer moves the fish and the control button hides.</summary>
    [Fact]
    public void EndOfGameStopsStickAndHidesControlButton()
    {
        var player = PlayLevel1();
        var menu = Controls();
        Level1.Activate();
        Host.Frame();
        Host.Press("ButtonGamePad");
        // The end of the game is forced by setting the flag directly. The full-right touch that
        // follows must then leave x exactly unchanged.
        Manager.endGame = true;
        var x = player.transform.position.x;
        Host.Touch(new Vector2(200, 0), TouchPhase.Stationary);
        Host.Run(1f);
        Assert.Equal(x, player.transform.position.x);
        Assert.False(menu.btShowHide.gameObject.activeSelf);
    }

    /// <summary>
    /// Resets the host to the Tutorial scene and builds the tutorial menu. The flag scroll view
    /// starts disabled with 19 sprites. Only the first of the given number of pages is active, and
    /// the five buttons are named children.
    /// </summary>
    static TutorialMenu Tutorial(int pages)
    {
        Host.Reset("Tutorial");
        var flags = Level1.Add<DynamicScrollView>("ScrollVewLanguage");
        (flags.enabled, flags.iconFlags) = (false, Level1.Sprites(19));
        var menu = Level1.Add<TutorialMenu>("TutorialMenu");
        menu.scrollViewLanguage = flags.gameObject;
        menu.images = Enumerable.Range(0, pages).Select(i => Level1.Obj("Page" + i, menu.gameObject)).ToArray();
        foreach (var page in menu.images.Skip(1)) page.SetActive(false);
        (menu.nextBtn, menu.prevBtn, menu.backBtn) = (Level1.Btn("ButtonNext", menu.gameObject), Level1.Btn("ButtonPrev", menu.gameObject), Level1.Btn("ButtonBack", menu.gameObject));
        (menu.btSetLanguage, menu.btClose) = (Level1.Btn("ButtonSetLanguage", menu.gameObject), Level1.Btn("ButtonCloseLanguage", menu.gameObject));
        // GetFields with no arguments returns public instance fields. Each Text field gets its own
        // Text object named after the field, so every label the menu writes to exists.
        foreach (var f in typeof(TutorialMenu).GetFields().Where(f => f.FieldType == typeof(Text)))
            f.SetValue(menu, Level1.Txt(f.Name, menu.gameObject));
        Level1.Activate();
        Host.Frame();
        return menu;
    }

    /// <summary>
    /// Encodes which pages are active as a string of digits. For example "010" means only the
    /// second of three pages is shown.
    /// </summary>
    static string Pages(TutorialMenu menu) => string.Concat(menu.images.Select(p => p.activeSelf ? 1 : 0));

    /// <summary>Tutorial pages next/previous, the saved language, back to the menu; the in-level tutorial pauses play until hidden.</summary>
    [Fact]
    public void TutorialPagesAndInLevelTutorial()
    {
        // Language index 18 is saved before the menu is built, and that is the index that produces
        // the "Chơi" label.
        PlayerPrefs.SetInt("Language", 18);
        var menu = Tutorial(3);
        Assert.Equal("Chơi", menu.textPlayHome.text);
        Assert.False(menu.scrollViewLanguage.activeSelf);
        Host.Press("ButtonSetLanguage");
        Assert.True(menu.scrollViewLanguage.activeSelf);
        Host.Press("ButtonCloseLanguage");
        Assert.False(menu.scrollViewLanguage.activeSelf);
        Host.Press("ButtonNext");
        Assert.Equal("010", Pages(menu));
        Host.Press("ButtonPrev");
        Assert.Equal("100", Pages(menu));
        // Back loads the Begin scene, which only becomes active after the next frame.
        Host.Press("ButtonBack");
        Host.Frame();
        Assert.Equal("Begin", SceneManager.GetActiveScene().name);
        // Changing LanguageManager to English afterwards leaves the label as it was. This shows
        // the text is set once, from the saved index, and not redrawn when the manager changes.
        LanguageManager.Instance.ChangeLanguage("en");
        Assert.Equal("Chơi", menu.textPlayHome.text);

        // Second part: the in-level tutorial runs in a fresh Level1 with the control panel
        // starting hidden.
        Host.Reset("Level1");
        var player = PlayLevel1();
        var panel = Controls();
        Level1.Hidden(panel.gameObject);
        var tutorial = Level1.Add<MenuTutorial>("MenuTutorial");
        (tutorial.menuTutorial, tutorial.panelControl, tutorial.menuTopRight) = (tutorial.gameObject, panel.gameObject, GameObject.Find("MenuTopRight"));
        tutorial.tutorialVideo = Level1.Obj("TutorialVideo", tutorial.gameObject);
        tutorial.tutorialVideo.SetActive(false);
        Level1.Btn("ButtonHideTutorial", tutorial.gameObject).onClick.AddListener(tutorial.HideTutorialVideo);
        Level1.Activate();
        Host.Frame();
        // Time.time is read before running for one second. It stays the same because the shown
        // video keeps timeScale at 0.
        float time = Time.time;
        Host.Run(1f);
        Assert.Equal((0f, time, true), (Time.timeScale, Time.time, tutorial.tutorialVideo.activeSelf));
        Assert.True(Host.Press("ButtonHideTutorial"));
        Host.Frame();
        // Hiding the video restores timeScale 1, shows the control panel and hides the tutorial
        // object. The stick stays inactive.
        Assert.Equal((1f, true, false, false), (Time.timeScale, panel.gameObject.activeSelf, tutorial.gameObject.activeSelf, Stick(player).gameObject.activeSelf));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Tutorial pages stop at both ends: previous on the first page and next on the last keep that page shown.</summary>
    [Fact]
    public void TutorialPagesStopAtBothEnds()
    {
        // With two pages, Prev on the first page stays at index 0, and two Nexts stop at index 1.
        var menu = Tutorial(2);
        Host.Press("ButtonPrev");
        Assert.Equal((0, "10"), (menu.indexNow, Pages(menu)));
        Host.Press("ButtonNext");
        Host.Press("ButtonNext");
        Assert.Equal((1, "01"), (menu.indexNow, Pages(menu)));
    }

    /// <summary>
    /// Adds a component of type T on an object at (x,y) with a 2×2 BoxCollider2D, so a tap within
    /// one unit of that point hits it. Tiles placed at -4 and 4 therefore cannot overlap.
    /// </summary>
    static T Tile<T>(string name, float x, float y, GameObject parent = null) where T : Component
    {
        var tile = Level1.Add<T>(name, parent);
        tile.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        tile.transform.position = new Vector3(x, y, 0);
        return tile;
    }

    /// <summary>
    /// Taps a world point and returns the log output that the tap produced.
    /// </summary>
    static string TapLog(float x, float y) => Output(() => Tap(x, y));

    /// <summary>A tapped more-games tile or image ad opens its own link; the image ad then hides.</summary>
    [Fact]
    public void MoreGamesTileOpensItsLink()
    {
        Host.Reset("QuangCao");
        Level1.Services();
        Tile<MenuPopUpQuangCao>("Tile", -4, 0).link = "https://tile";
        var ad = Tile<ImageAd>("ImageAd", 4, 0);
        ad.link = "https://ad";
        Level1.Activate();
        Host.Frame();
        // Tapping the tile at -4 opens only the tile's link and not the ad's.
        var o = TapLog(-4, 0);
        Assert.Contains("OpenURL: https://tile", o);
        Assert.DoesNotContain("https://ad", o);
        Assert.Contains("OpenURL: https://ad", TapLog(4, 0));
        Assert.False(ad.gameObject.activeSelf);
    }

    /// <summary>An image ad of type 1 closes its panel without a link; a tap beside the tiles opens nothing.</summary>
    [Fact]
    public void ImageAdCloseHidesPanelAndMissOpensNothing()
    {
        Host.Reset("QuangCao");
        Level1.Services();
        var panel = Level1.Obj("AdPanel");
        var close = Tile<ImageAd>("Close", 0, 3, panel);
        (close.type, close.link) = (1, "https://close");
        Tile<MenuPopUpQuangCao>("Tile", -4, 0).link = "https://tile";
        Level1.Activate();
        Host.Frame();
        // The point (0,-3) is outside every collider: the close tile covers y 2 to 4 and the other
        // tile covers x -5 to -3. Nothing opens and the panel stays.
        Assert.DoesNotContain("OpenURL", TapLog(0, -3));
        Assert.True(panel.activeSelf);
        // A type-1 image ad hides its parent panel and opens no URL, even though it has a link
        // set.
        Assert.DoesNotContain("OpenURL", TapLog(0, 3));
        Assert.False(panel.activeSelf);
    }

    /// <summary>
    /// Builds the Begin scene with a NotifiManager and the given saved language index. Returns the
    /// log of the first frame, which is where the reminders are scheduled.
    /// </summary>
    static string Reminders(int language)
    {
        Host.Reset("Begin");
        PlayerPrefs.SetInt("Language", language);
        Level1.Add<NotifiManager>("NotifiManager");
        Level1.Activate();
        return Output(() => Host.Frame());
    }

    /// <summary>Two reminders, 4 h and 23 h ahead, in the saved language.</summary>
    [Fact]
    public void TwoRemindersInCurrentLanguage()
    {
        // Index 18 gives two identical reminders, one 4 hours ahead and one 23 hours ahead.
        var o = Reminders(18);
        Assert.Contains("in 04:00:00: Cá đói rồi! - Cá của bạn đang đói, chơi ngay!", o);
        Assert.Contains("in 23:00:00: Cá đói rồi! - Cá của bạn đang đói, chơi ngay!", o);
    }

    /// <summary>An unknown language index gives English reminders.</summary>
    [Fact]
    public void RemindersFallBackToEnglish()
    {
        // The manager's current language is set to "vi", yet the unknown index 25 still gives
        // English. So the reminder text follows the saved index, not the manager.
        LanguageManager.Instance.ChangeLanguage("vi");
        Assert.Contains("in 04:00:00: Fish Hungry! - Your fish is hungry, play now!", Reminders(25));
    }

    /// <summary>Rule: back on the menu, the kept reminder manager stays and the scene's copy schedules nothing.</summary>
    [Fact]
    public void MenuReturnAddsNoReminders()
    {
        // The first Begin scene creates the manager that is kept as Instance.
        Reminders(3);
        var first = NotifiManager.Instance;
        SceneManager.LoadScene("Begin");
        Host.Frame();
        Level1.Add<NotifiManager>("NotifiManager");
        Level1.Activate();
        // The second copy, added after reloading Begin, logs no notification.
        Assert.DoesNotContain("Notification", Output(() => Host.Frame()));
        // Unity's overloaded != also fails for a destroyed object. So this checks that the first
        // manager is still alive and is still the instance.
        Assert.True(first != null && NotifiManager.Instance == first);
    }

    /// <summary>Screenshot shares capture at the end of the frame without error; postFace shares the link for 100 coins.</summary>
    [Fact]
    public void SharingScreenshotsAndLink()
    {
        PlayLevel1();
        var social = Level1.Add<MySocial>("Social");
        Level1.Btn("ButtonShareFace", social.gameObject).onClick.AddListener(social.postFace);
        Level1.Activate();
        Host.Frame();
        // The three screenshot shares are started directly. The following frame lets their
        // end-of-frame capture run, and that must not throw.
        social.ShareScreehshot();
        social.ShareFB();
        social.postTwitter();
        Host.Frame();
        Assert.Empty(Host.Exceptions);
        // The Facebook button shares MyConstan.linkApp.
        Assert.Contains("FB share: " + MyConstan.linkApp, Output(() => Host.Press("ButtonShareFace")));
        // After sharing, the coin count in memory and the saved "coin" pref must both be 100.
        Assert.Equal((100, 100), (CoinManager.instance.coin, PlayerPrefs.GetInt("coin")));
    }

    /// <summary>
    /// Music reads the AudioSource on "Sounds", and Shown reads the "show" bool on a named object's
    /// Animator.
    /// </summary>
    static AudioSource Music => GameObject.Find("Sounds").GetComponent<AudioSource>();
    static bool Shown(string name) => GameObject.Find(name).GetComponent<Animator>().GetBool("show");

    /// <summary>
    /// Sets 2 lives and a score of 150, runs four seconds and returns the log. The tests treat this
    /// as enough time for the win to appear.
    /// </summary>
    static string Win(HealthScript player)
    {
        (player.lifes, player.scores) = (2, 150);
        return Output(() => Host.Run(4f));
    }

    /// <summary>A full-screen ad follows a win and a declined extra life; the music plays when on.</summary>
    [Fact]
    public void FullScreenAdsAfterWinAndLossWithMusicOn()
    {
        var player = PlayLevel1();
        Assert.True(Music.isPlaying);
        Assert.Contains("Ad shown: default", Win(player));
        Assert.True(Shown("PopupComplete"));

        Host.Reset("Level1");
        player = PlayLevel1();
        player.lifes = 0;
        // Zero lives should bring up PopupExtraLife within one second. Closing that popup declines
        // the extra life, and 2.5 seconds later the ad and the game-over popup follow.
        Assert.True(RunUntil(() => GameObject.Find("PopupExtraLife"), 1f));
        Host.Frame();
        var o = Output(() => { Assert.True(Host.Press("ButtonCloseLife")); Host.Run(2.5f); });
        Assert.Contains("Ad shown: default", o);
        Assert.NotNull(GameObject.Find("PopupGameOver"));
    }

    /// <summary>With ads removed, and on rate levels, a win shows no full-screen ad; with music off the level is silent.</summary>
    [Fact]
    public void NoAdsAndRateLevelsSkipWinAdMusicOff()
    {
        // These prefs are saved before Level1.Build, so the level starts with touch control, music
        // setting 2 and ads removed. The music stays silent.
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("typeControler", 1);
        PlayerPrefs.SetInt("music_bg", 2);
        PlayerPrefs.SetInt("NoAds", 1);
        Level1.Build();
        Spawner.maxNumbers = new int[4];
        Host.Frame();
        Assert.False(Music.isPlaying);
        Assert.DoesNotContain("Ad shown", Win(Player));
        Assert.True(Shown("PopupComplete"));

        // All prefs are cleared, so NoAds is unset. Setting level 2 after starting is what skips
        // the ad this time.
        Host.Reset("Level2");
        PlayerPrefs.DeleteAll();
        var player = PlayLevel1();
        Manager.level = 2;
        Assert.DoesNotContain("Ad shown", Win(player));
        Assert.True(Shown("PopupComplete"));
    }

    /// <summary>A win reports the score to the leaderboard; the rank button and Game Center show the board.</summary>
    [Fact]
    public void WinReportsScoreAndButtonsShowBoard()
    {
        var player = PlayLevel1();
        // A known leaderboard ID lets the logged board line be matched below.
        GameObject.Find("GoogleLeaderboard").GetComponent<GoogleLeaderboard>().leaderboardID = "ServiceTests";
        (player.lifes, player.scores) = (2, 150);
        // The win must set endGame within one second and report the score successfully.
        Assert.Contains("Score reported: True", Output(() => RunUntil(() => Manager.endGame, 1f)));
        var m = Regex.Match(Output(() => Host.Press("ButtonRank")), @"Leaderboard ServiceTests: (\d+)");
        Assert.True(m.Success);
        // The number shown for the board must equal the saved "Score" pref.
        Assert.Equal(PlayerPrefs.GetInt("Score"), int.Parse(m.Groups[1].Value));
        Assert.Contains("Leaderboard ServiceTests: ", Output(GameCenter.instance.showLeaderboard));
    }

    /// <summary>On a 2:1 screen the background, bounds and GUI scale with the ratio; scenery moves; launch flags are reset.</summary>
    [Fact]
    public void ScreenFittingAndScenery()
    {
        // 960×480 is a 2:1 screen. The first background check gives 2 ÷ 1.7791667 ≈ 1.124, and
        // 1.7791667 is 854 ÷ 480.
        Host.SetScreen(960, 480);
        PlayLevel1();
        var bg = GameObject.Find("BachGround").transform;
        Assert.Equal(2f / 1.7791667f, bg.localScale.x, 3);
        PlayerPrefs.SetInt("StartGoogleAnalytic", 1);
        PlayerPrefs.SetInt("ShowGoogleLeaderboard", 1);
        Level1.Add<FixSize>("FixSize").sizeDefault = 2;
        var bound = Level1.Add<BoundCamera>("Bound");
        bound.transform.localScale = new Vector3(2, 3, 1);
        var gui = Level1.Add<GUIAspectRatioScale>("Gui");
        var input = Level1.Add<JoystickInput>("JoystickInput");
        input.maxX = 7;
        var follow = Level1.Add<MoveFollowCameraScript>("Follow");
        follow.transform.position = new Vector3(1, 2, 3);
        var bolt = Level1.Add<LightningMove>("Lightning");
        (bolt.speed, bolt.minX, bolt.maxX, bolt.minY, bolt.maxY) = (2, -3, 3, -2, 2);
        Level1.Add<PhysicsTweaker>("Gravity").MyGravity = new Vector3(0, -2, 0);
        Level1.Add<SetDefaultValueBegin>("Defaults");
        Level1.Activate();
        // These prefs are checked right after activation, before any frame. SetDefaultValueBegin
        // has already cleared both flags and set ShowButtonBuy to 1.
        Assert.Equal((0, 0, 1), (PlayerPrefs.GetInt("StartGoogleAnalytic"), PlayerPrefs.GetInt("ShowGoogleLeaderboard"), PlayerPrefs.GetInt("ShowButtonBuy")));
        Host.Frame();
        // After the first frame the follower is moved. Following the camera puts it back at its
        // start point, (1,2,3).
        follow.transform.position = new Vector3(5, 5, 5);
        Host.Run(2f);
        // After FixSize with sizeDefault 2 is added, the background x scale becomes 4 ÷ 1.7791667
        // ≈ 2.248.
        Assert.Equal(4f / (854f / 480f), bg.localScale.x, 3);
        // Bound x is 2 × 2 ÷ (16 ÷ 9) = 2.25, and y stays 3.
        Assert.Equal((2.25f, 3f), (bound.transform.localScale.x, bound.transform.localScale.y));
        Assert.Equal(0.2f, gui.transform.localScale.y, 3);
        // Positions are compared through ToString, which rounds the components.
        Assert.Equal(new Vector3(1, 2, 3).ToString(), follow.transform.position.ToString());
        Camera.main.transform.position += new Vector3(1, -1, 0);
        Host.Frame();
        // Moving the camera by (1,-1,0) moves the follower the same amount, to (2,1,3).
        Assert.Equal(new Vector3(2, 1, 3).ToString(), follow.transform.position.ToString());
        // The stick range is scaled by the same ratio: 7 × 2 ÷ 1.7791667 ≈ 7.87.
        Assert.Equal(7 * 2f / 1.7791667f, input.maxX, 3);
        var b = bolt.transform.position;
        // After two seconds the lightning has left the origin but stays within ±3 on x and ±2 on
        // y.
        Assert.True(b.magnitude > 0.01f && Mathf.Abs(b.x) <= 3 && Mathf.Abs(b.y) <= 2);
        Assert.Equal(-2f, Physics.gravity.y);
        // The defaults leave the saved level at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>isShowAllLevel opens all 40 levels over the saved progress.</summary>
    [Fact]
    public void ShowAllLevelsOpensEveryLevel()
    {
        // Saved progress of 3 is raised to all 40 levels after one frame.
        PlayerPrefs.SetInt("level", 3);
        Level1.Add<SetDefaultValueBegin>("Defaults").isShowAllLevel = true;
        Level1.Activate();
        Host.Frame();
        Assert.Equal(40, PlayerPrefs.GetInt("level"));
    }
}
