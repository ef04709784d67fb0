/*
 * Builds each menu scene by hand with the Level1 helpers, attaching the menu components and wiring
 * their buttons. It then presses buttons, taps colliders or invokes listeners, and checks saved
 * preferences, coins, texts, sprites and the active scene. Begin, Map and Fishes build the main
 * menu, the level map and the fish picker, while OpenGifts and OpenLanguages reach the gift popup
 * and the language list on top of Begin. Store and ad outcomes are set with AnswerPaidForTests and
 * AnswerForTests, and Output captures log text so store calls can be counted. Dispose runs after
 * every test, failing it on any exception the host caught and reloading Begin.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Level1;

/// <summary>The menus and their rules, in scenes built as the host builds them.</summary>
public class MenuTests : GameTest, IDisposable
{
    /// <summary>
    /// There are nineteen distinct sprites, one per language row, and the shown flag's index equals
    /// the saved Language value: 18 for the Vietnamese row and 3 for the English texts.
    /// </summary>
    static readonly Sprite[] Flags = DistinctSprites(19);
    /// <summary>
    /// keyDayLastPlay is written and parsed in this format with the invariant culture, so the
    /// stored date does not depend on the machine's locale.
    /// </summary>
    const string DayFormat = "MM/dd/yyyy HH:mm:ss";
    static string Scene => SceneManager.GetActiveScene().name;
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    static int Coins => CoinManager.instance.coin;
    /// <summary>
    /// Checks presence only: Find returns null both for a missing object and for an inactive one.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static Sprite Flag => GameObject.Find("ButtonSetLanguage").GetComponent<Image>().sprite;

    /// <summary>
    /// xUnit disposes the class after each test. Any exception the host recorded fails the test,
    /// and loading Begin leaves a known scene for the next one.
    /// </summary>
    public void Dispose() { Assert.Empty(Host.Exceptions); Load("Begin"); }

    /// <summary>Unloads the scene as a load does (language subscribers then see their objects gone), then starts the named one.</summary>
    static void Load(string scene) { SceneManager.LoadScene(scene); Host.Frame(); Host.Reset(scene); }

    /// <summary>
    /// Creates a button and adds the click listener, in place of an inspector binding.
    /// </summary>
    static Button Wire(string name, GameObject parent, UnityAction click) { var b = Btn(name, parent); b.onClick.AddListener(click); return b; }

    /// <summary>
    /// Presses the button and then runs one frame, for clicks whose effect, such as a scene load or
    /// a popup, is checked afterwards.
    /// </summary>
    static void Go(string button) { Host.Press(button); Host.Frame(); }

    /// <summary>
    /// Builds one gift tile of the given type and index, with its text, claim button and label, and
    /// the lock, touch and effect images. The tests find the tile and its button by the names it
    /// creates, such as GiftFish1 and ClaimScreen1.
    /// </summary>
    static void Tile(GameObject popup, TypeGift type, int i)
    {
        var t = Add<ItemGiftPopup>("Gift" + type + i, popup);
        t.gameObject.AddComponent<Image>();
        (t.type, t.index, t.text) = (type, i, Txt("Text", t.gameObject));
        t.button = Btn("Claim" + type + i, t.gameObject);
        t.textButton = Txt("Label", t.button.gameObject);
        (t.imageLock, t.imageTouch, t.imageEffect) = (Add<Image>("Lock", t.gameObject), Add<Image>("Touch", t.gameObject), Add<Image>("Effect", t.gameObject));
    }

    static ItemGiftPopup Gift(string name) => GameObject.Find(name).GetComponent<ItemGiftPopup>();
    /// <summary>
    /// Joins the button labels of tiles 1 to n of one kind; for example, level 14 gives Claim Claim
    /// 14/15 14/25 14/30 for the fish tiles.
    /// </summary>
    static string Labels(string kind, int n) => string.Join(" ", Enumerable.Range(1, n).Select(i => Gift("Gift" + kind + i).textButton.text));
    /// <summary>
    /// Returns row i of the generated language list, found by child index in the scroll view's
    /// content.
    /// </summary>
    static ScrollItem Row(int i) => GameObject.Find("ScrollVewLanguage").GetComponent<DynamicScrollView>().content.GetChild(i).GetComponent<ScrollItem>();

    /// <summary>Begin: buttons wired as in the inspector, the language list saved hidden, gift tiles fish 1-5 and sea 1-6.</summary>
    static void Begin()
    {
        Load("Begin");
        Services();
        var m = Add<MenuBeginScript>("MenuBegin");
        var go = m.gameObject;
        var s = Add<DynamicScrollView>("ScrollVewLanguage");
        // The list starts hidden, and ButtonSetLanguage shows it.
        Hidden(s.gameObject);
        (s.iconFlags, s.content) = (Flags, Obj("Content", s.gameObject).transform);
        var row = Host.Prefab("Row").AddComponent<ScrollItem>();
        (row.indexText, row.iconFlag, row.buttonSetLanguage) = (Txt("RowText", row.gameObject), Add<Image>("RowFlag", row.gameObject), Btn("RowButton", row.gameObject));
        (s.itemPrefab, m.scrollLanguage) = (row.gameObject, s.gameObject);
        (m.btSetLanguage, m.btCloseLanguage) = (Btn("ButtonSetLanguage", go), Btn("ButtonCloseLanguage", s.gameObject));
        (m.btLeaderboard, m.btGamecenter, m.btArchiment) = (Btn("ButtonLeaderboard", go), Btn("ButtonGameCenter", go), Btn("ButtonArchiment", go));
        (m.btRemoveAds, m.btRestore) = (Wire("ButtonRemoveAds", go, m.ClickNoad), Wire("ButtonRestoreMenu", go, m.ClickRestore));
        (m.Bg, m.MyAds) = (Obj("Bg", go), Obj("MyAds", go));
        Wire("ButtonPlay", go, m.PlayGame);
        Wire("ButtonTutorial", go, m.Tutorial);
        Wire("ButtonOption", go, m.ClickOption);
        Wire("ButtonMore", go, m.ClickMore);
        Wire("ButtonRate", go, m.ClickRate);
        Wire("ButtonInvite", go, m.ClickInviteFace);
        Activate();
        // The gift popup is created under SettingGame, stored in its popupGift field and filled
        // after Activate.
        var gift = Popup<PopupGift>(SettingGame.instance.gameObject, "PopupGift", out SettingGame.instance.popupGift).gameObject;
        for (int i = 1; i <= 6; i++)
        {
            // The loop over 1 to 6 adds fish tiles only for 1 to 5 and sea tiles for all six.
            if (i < 6) Tile(gift, TypeGift.Fish, i);
            Tile(gift, TypeGift.Screen, i);
        }
        Host.Frame();
    }

    /// <summary>The map: levels 1-3, unlock popup, video/share/shop buttons, sea tiles 0-2, a back sprite.</summary>
    static MenuMapLevel Map(int level, int coins)
    {
        Load("MapLoading2");
        // Level, coins and Language 3, which gives the English texts asserted, are saved after the
        // load but before Activate.
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("coin", coins);
        PlayerPrefs.SetInt("Language", 3);
        Services();
        var m = Add<MenuMapLevel>("MenuMapLevel");
        var go = m.gameObject;
        (m.textYourCoin, m.textCoinVideo, m.textCoinShareFace) = (Txt("TextCoin", go), Txt("TextCoinVideo", go), Txt("TextCoinShare", go));
        m.popupUnlock = Obj("PopupUnlock", go);
        m.popupUnlock.SetActive(false);
        m.textPopupUnlock = Txt("TextUnlock", m.popupUnlock);
        m.btUnlockNextLevel = Wire("ButtonUnlockNextLevel", m.popupUnlock, m.UnlockNextLevel);
        m.textButtonUnlock = Txt("TextButtonUnlock", m.btUnlockNextLevel.gameObject);
        (m.btShare, m.btVideo) = (Wire("ButtonShare", go, m.ClickShareFace), Wire("ButtonVideo", go, m.ClickVideo));
        Wire("ButtonShop", go, m.ClickShowShop);
        (m.btUnlockLevel, m.btRestore) = (Btn("ButtonUnlockAll", go), Btn("ButtonRestoreMap", go));
        var panel = m.PanelChooseScene = Obj("PanelChooseScene", go);
        (m.btNextChooseScene, m.btBackChooseScene) = (Btn("ButtonNextScene", panel), Btn("ButtonBackScene", panel));
        for (int i = 0; i < 3; i++)
        {
            var s = Add<ButtonChooseScene>("Scene" + i, panel);
            (s.index, s.bt) = (i, Btn("ButtonScene" + i, s.gameObject));
            (s.imageLock, s.priceText, s.selectImage) = (Add<Image>("SceneLock" + i, s.gameObject), Txt("ScenePrice" + i, s.gameObject), Obj("SceneSelect" + i, s.gameObject));
            s.selectImage.SetActive(false);
            // Each level button carries a MapLoading1 with level i + 1, a label and a lock object.
            var l = Btn("ButtonLevel" + (i + 1), go).gameObject.AddComponent<MapLoading1>();
            (l.level, l.button) = (i + 1, l.GetComponent<Button>());
            (l.textLevel, l.btUnCheck) = (Txt("TextLevel" + (i + 1), l.gameObject), Obj("Lock" + (i + 1), l.gameObject));
        }
        // A collider at (-7, 4) with MenuMapLoading is the back control that Tap reaches.
        var back = Add<BoxCollider2D>("Back");
        back.transform.position = new Vector3(-7, 4, 0);
        back.gameObject.AddComponent<MenuMapLoading>();
        Activate();
        Host.Frame();
        return m;
    }

    /// <summary>The fish picker over a level: fish 0-2 priced 0, 300, 500, player fish hidden, a close button.</summary>
    static PopupChooseFish Fishes()
    {
        var p = Add<PopupChooseFish>("PopupChooseFish");
        (p.pricesFish, p.fishPlayers) = (new[] { 0, 300, 500 }, new GameObject[3]);
        for (int i = 0; i < 3; i++)
        {
            // The player fish models start hidden; choosing a fish or closing the picker shows the
            // selected one.
            Hidden(p.fishPlayers[i] = Obj("FishPlayer" + i));
            var b = Add<ButtonChooseFish>("ChooseFish" + i, p.gameObject);
            (b.index, b.bt) = (i, Btn("ButtonFish" + i, b.gameObject));
            (b.priceText, b.lockImage) = (Txt("PriceFish" + i, b.gameObject), Add<Image>("LockFish" + i, b.gameObject));
        }
        Wire("ButtonCloseFish", p.gameObject, p.Close);
        Activate();
        Host.Frame();
        return p;
    }

    static void OpenGifts(int level, double hoursSinceFirstPlay)
    {
        PlayerPrefs.SetInt("level", level);
        // Backdates the first-play day by the given hours, so gift day thresholds can be crossed
        // without waiting.
        PlayerPrefs.SetString("keyDayLastPlay", DateTime.Now.AddHours(-hoursSinceFirstPlay).ToString(DayFormat, CultureInfo.InvariantCulture));
        Begin();
        // ButtonArchiment opens the gift popup.
        Go("ButtonArchiment");
    }

    static void OpenLanguages()
    {
        Begin();
        Host.Press("ButtonArchiment");
        Go("ButtonSetLanguage");
    }

    /// <summary>First run saves touch, music, sound, the system language; the buttons reach their scenes and services.</summary>
    [Fact]
    public void MainMenuFirstRunAndButtons()
    {
        // With Vietnamese as the system language on first run, Language is saved as 18 and flag 18
        // is shown.
        Host.SystemLanguage = SystemLanguage.Vietnamese;
        Begin();
        // First-run defaults are touch control with music and sound on, each saved as 1.
        Assert.Equal(new[] { 1, 1, 1, 18 }, new[] { "typeControler", "music_bg", "sound_fx", "Language" }.Select(Pref));
        Assert.Same(Flags[18], Flag);
        Assert.True(Host.Press("ButtonSetLanguage") && Host.Press("ButtonCloseLanguage"));
        Assert.False(Shown("ScrollVewLanguage"));
        // Output captures the log from the four presses, which must include the rate link, the
        // invite request and the unpaid store purchase.
        var log = Output(() => Assert.All(new[] { "ButtonRate", "ButtonInvite", "ButtonRemoveAds", "ButtonArchiment" }, b => Assert.True(Host.Press(b))));
        Assert.All(new[] { "OpenURL: market://details?id=com.velneto.fisheatfish", "FB app request: Fun Game Fish", "Store purchase com.soldenia.fishfrenzy.RemoveAds: not paid" }, e => Assert.Contains(e, log));
        Assert.Equal("Canvas", GameObject.Find("PopupGift(Clone)").transform.parent.name);
        // Restore reports false here, so it cannot be pressed.
        Assert.False(Host.Press("ButtonRestoreMenu"));
        // The system language is switched to English before the loop, and the saved 18 must
        // survive it.
        Host.SystemLanguage = SystemLanguage.English;
        foreach (var (button, scene) in new[] { ("ButtonPlay", "MapLoading2"), ("ButtonTutorial", "Tutorial"), ("ButtonOption", "SceneOption"), ("ButtonMore", "QuangCao") })
        {
            Begin();
            Go(button);
            Assert.Equal(scene, Scene);
        }
        Assert.Equal(18, Pref("Language"));
        // A saved 0 takes precedence over the system language on the next start.
        PlayerPrefs.SetInt("Language", 0);
        Begin();
        Assert.Equal((0, Flags[0]), (Pref("Language"), Flag));
    }

    /// <summary>A language row saves its language, sets the flag, hides the list, changes a subscriber's texts.</summary>
    [Fact]
    public void ChoosingALanguage()
    {
        OpenLanguages();
        Assert.Equal("Reach level 5 to get a new fish", Gift("GiftFish1").text.text);
        Assert.Equal(("Vietnamese", Flags[18]), (Row(18).indexText.text, Row(18).iconFlag.sprite));
        // The row's listener is invoked directly, and the gift tile text, a language subscriber,
        // changes to the Vietnamese string.
        Row(18).buttonSetLanguage.onClick.Invoke();
        Assert.Equal((18, Flags[18], false), (Pref("Language"), Flag, Shown("ScrollVewLanguage")));
        Assert.Equal("Đạt màn 5 để nhận cá mới", Gift("GiftFish1").text.text);
    }

    /// <summary>Rule: a list opened again runs one click per tap, and the language chosen then applies.</summary>
    [Fact]
    public void ReopenedListAppliesLanguage()
    {
        OpenLanguages();
        Row(18).buttonSetLanguage.onClick.Invoke();
        // Reopening the list and choosing row 3 must apply English and not keep the earlier
        // choice.
        Go("ButtonSetLanguage");
        Row(3).buttonSetLanguage.onClick.Invoke();
        Assert.Equal((3, Flags[3], false), (Pref("Language"), Flag, Shown("ScrollVewLanguage")));
        Assert.Equal("Reach level 5 to get a new fish", Gift("GiftFish1").text.text);
    }

    /// <summary>Rule: every row of the list loads a language file holding every English key, none empty.</summary>
    [Fact]
    public void EveryListedLanguageHasAFullFile()
    {
        // The English keys are read from the English resource file next to the test binary.
        var keys = XDocument.Load(AppContext.BaseDirectory + "Resources/SmartLocalizationLanguage/Language.en.resx").Root.Elements("data").Select(d => (string)d.Attribute("name")).ToList();
        OpenLanguages();
        int loads = 0;
        // Counts language-change events; each row must raise exactly one, so after row i the count
        // is i + 1.
        LanguageManager.Instance.OnChangeLanguage += _ => loads++;
        for (int i = 0; i < Flags.Length; i++)
        {
            Go("ButtonSetLanguage");
            Row(i).buttonSetLanguage.onClick.Invoke();
            Assert.Equal(i + 1, loads);
            // Every English key must resolve to non-empty text in the chosen language.
            Assert.All(keys, k => Assert.NotEmpty(LanguageManager.Instance.GetTextValue(k)));
        }
    }

    /// <summary>Taps switch the control type, toggle music and sound, saved; back goes to the menu.</summary>
    [Fact]
    public void OptionsScreenTaps()
    {
        Load("SceneOption");
        Services();
        var o = Add<MenuOptionScript>("MenuOption");
        (o.openSprite, o.closeSprite) = (Flags[0], Flags[1]);
        // Builds a tappable sprite with a collider at (x, y) under the options menu.
        GameObject Spot(string n, float x, float y)
        {
            var g = Obj(n, o.gameObject);
            g.AddComponent<SpriteRenderer>();
            g.AddComponent<BoxCollider2D>();
            g.transform.position = new Vector3(x, y, 0);
            return g;
        }
        var all = new[] { o.btTouch = Spot("Touch", -6, 2), o.btGamepad = Spot("Gamepad", -3, 2), o.btSensor = Spot("Sensor", 0, 2), o.btMusicBg = Spot("Music", 3, 2), o.btSoundFx = Spot("Sound", 6, 2) };
        o.btBack = Spot("Back", 0, -3);
        Activate();
        Host.Frame();
        // The state string has five digits, 1 where a control shows the open sprite, followed by
        // typeControler, music_bg and sound_fx.
        string State() => string.Concat(all.Select(g => g.GetComponent<SpriteRenderer>().sprite == o.openSprite ? "1" : "0")) + ":" + Pref("typeControler") + Pref("music_bg") + Pref("sound_fx");
        // At the start touch is selected, gamepad and sensor are not, music and sound are on, and
        // all three prefs are 1.
        Assert.Equal("10011:111", State());
        // Worked taps: gamepad (-3) saves 3, sensor (0) saves 2 and touch (-6) saves 1. Music (3)
        // turns off and saves 2, sound (6) does the same, and music again restores 1.
        foreach (var (x, want) in new[] { (-3, "01011:311"), (0, "00111:211"), (-6, "10011:111"), (3, "10001:121"), (6, "10000:122"), (3, "10010:112") })
        {
            Tap(x, 2);
            Assert.Equal(want, State());
        }
        Tap(0, -3);
        Assert.Equal("Begin", Scene);
    }

    /// <summary>Levels above the saved one are locked and open the unlock popup; an open one loads LevelN; back goes to Begin.</summary>
    [Fact]
    public void LevelMap()
    {
        // A saved level of 0 reads back as 1: level 1 is open and level 2 is locked, labelled 2.
        var m = Map(0, 0);
        Assert.Equal((1, false, true, "2"), (Pref("level"), Shown("Lock1"), Shown("Lock2"), Text("TextLevel2")));
        Host.Press("ButtonLevel2");
        Assert.True(m.popupUnlock.activeSelf);
        // Tapping the back collider returns to Begin.
        Tap(-7, 4);
        Assert.Equal("Begin", Scene);
        // With level 2 saved, ButtonLevel2 loads Level2.
        Map(2, 0);
        Go("ButtonLevel2");
        Assert.Equal("Level2", Scene);
    }

    /// <summary>Rule: the next level unlocks at exactly 1000 coins, charged, and loads; at 999 it says not enough and nothing changes.</summary>
    [Fact]
    public void UnlockNextLevelCostsExactly1000()
    {
        // With 999 coins the popup says there are not enough, the unlock button reports false, and
        // a direct UnlockNextLevel call changes nothing either.
        var m = Map(2, 999);
        Host.Press("ButtonLevel3");
        Assert.Equal("Not enough coins! You need 1000 coins.", m.textPopupUnlock.text);
        Assert.False(Host.Press("ButtonUnlockNextLevel"));
        m.UnlockNextLevel();
        Host.Frame();
        Assert.Equal((2, 999, "MapLoading2"), (Pref("level"), Coins, Scene));
        // At exactly 1000 the popup offers the unlock; pressing it takes all 1000, saves level 3
        // and loads Level3.
        m = Map(2, 1000);
        Host.Press("ButtonLevel3");
        Assert.Equal(("Unlock the next level for 1000 coins?", "Unlock"), (m.textPopupUnlock.text, m.textButtonUnlock.text));
        Assert.True(Host.Press("ButtonUnlockNextLevel"));
        Host.Frame();
        Assert.Equal((3, 0, "Level3"), (Pref("level"), Pref("coin"), Scene));
    }

    /// <summary>A video gives 100 on the map, shop, level complete, game over; a share 100; no video opens the no-connection popup.</summary>
    [Fact]
    public void EarningCoins()
    {
        var m = Map(1, 0);
        var v = Add<VideoAdsUnity>("VideoAds");
        Wire("ButtonVideoUnity", v.gameObject, v.ShowVideoGetCoin);
        Activate();
        Host.Frame();
        Host.Press("ButtonVideo");
        Assert.Equal("100", m.textYourCoin.text);
        Host.Press("ButtonShare");
        Assert.False(Shown("ButtonShare"));
        // Worked: the map video, the share, VideoAdsUnity and the shop video give 100 each, 400 in
        // all.
        Host.Press("ButtonVideoUnity");
        Go("ButtonShop");
        Host.Press("ButtonShopVideo");
        Assert.Equal(400, Coins);
        // Skipped videos grant nothing.
        Advertisement.AnswerForTests(ShowResult.Skipped);
        Host.Press("ButtonVideo");
        Host.Press("ButtonShopVideo");
        Assert.Equal(400, Coins);
        Advertisement.AnswerForTests(ShowResult.Finished);
        // Resetting Advertisement's private initialized flag through reflection makes the next
        // videos unavailable. The no-connection popup then opens on the canvas, and the coins stay
        // at 400.
        typeof(Advertisement).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Host.Press("ButtonVideo");
        Go("ButtonShopVideo");
        Assert.Equal(400, Pref("coin"));
        var popup = GameObject.Find("PopupCheckInternet(Clone)");
        var text = popup.GetComponent<PopupCheckInternet>().text;
        Assert.Equal(("Canvas", "No video now. Please check your Internet connection."), (popup.transform.parent.name, text.text));
        // After Level1 is loaded and the language is switched to vi, the popup's text must still
        // read the English string.
        Load("Level1");
        LanguageManager.Instance.ChangeLanguage("vi");
        Assert.Equal("No video now. Please check your Internet connection.", text.text);
        PlayLevel1();
        // The win and lose videos add 100 each, giving 600; with skipped answers they add nothing.
        Assert.True(Host.Press("ButtonVideoWin"));
        Manager.popUpGameOver.SetActive(true);
        Host.Frame();
        Assert.True(Host.Press("ButtonVideoLose"));
        Assert.Equal(600, Pref("coin"));
        Advertisement.AnswerForTests(ShowResult.Skipped);
        Assert.True(Host.Press("ButtonVideoWin") && Host.Press("ButtonVideoLose"));
        Assert.Equal(600, Pref("coin"));
    }

    /// <summary>The shop opens on the canvas; each buy and restore goes to the store, unpaid, so nothing is granted; close removes it.</summary>
    [Fact]
    public void ShopGoesToTheStore()
    {
        Map(1, 0);
        Go("ButtonShop");
        Assert.Equal("Canvas", GameObject.Find("PopupShop(Clone)").transform.parent.name);
        Assert.False(Host.Press("ButtonRestore"));
        // Eight purchase buttons each log a not paid answer, so there are 8 matches, and no coins,
        // level, scene or fish keys are granted.
        var buttons = new[] { "Button5000", "Button12000", "Button25000", "Button100000", "ButtonUnlockScene", "ButtonUnlockFish", "ButtonUnlockAll", "ButtonRestoreMap" };
        Assert.Equal(8, Regex.Matches(Output(() => Assert.All(buttons, b => Assert.True(Host.Press(b)))), "not paid").Count);
        Assert.Equal((0, 1), (Coins, Pref("level")));
        Assert.DoesNotContain(Enumerable.Range(1, 9), i => Pref("keyScene" + i) == 1 || Pref("keyFish" + i) == 1);
        Go("ButtonClosePopupShop");
        Assert.False(Shown("PopupShop(Clone)"));
    }

    /// <summary>Rule: paid grants a coin pack and a non-consumable; an unpaid restore grants nothing, a paid one owned non-consumables only.</summary>
    [Fact]
    public void PaidStoreGrantsAndRestores()
    {
        Map(1, 0);
        Go("ButtonShop");
        UnityPurchasing.AnswerPaidForTests(true);
        Host.Press("Button5000");
        Host.Press("ButtonUnlockFish");
        // A paid coin pack adds 5000, and the fish unlock sets keyFish8.
        Assert.Equal((5000, 1), (Coins, Pref("keyFish8")));
        // The prefs are cleared, but the coin count read from CoinManager stays at 5000.
        PlayerPrefs.DeleteAll();
        UnityPurchasing.AnswerPaidForTests(false);
        Host.Press("ButtonRestoreMap");
        Assert.Equal(0, Pref("keyFish1"));
        UnityPurchasing.AnswerPaidForTests(true);
        Host.Press("ButtonRestoreMap");
        // A paid restore sets keyFish1 to keyFish8 and does not grant the coin pack again.
        Assert.All(Enumerable.Range(1, 8), i => Assert.Equal(1, Pref("keyFish" + i)));
        Assert.Equal(5000, Coins);
    }

    /// <summary>Owned fish show Play and play at once, others their price; closing brings back the saved fish.</summary>
    [Fact]
    public void ChoosingAFish()
    {
        // Fish keys are index + 1, so keyFish3 owns fish 2: it shows Play, fish 0 is free, and
        // fish 1 shows its price of 300.
        PlayerPrefs.SetInt("keyFishIndexNow", 2);
        PlayerPrefs.SetInt("keyFish3", 1);
        PlayLevel1();
        var p = Fishes();
        Assert.Equal("Play 300 Play", string.Join(" ", Enumerable.Range(0, 3).Select(i => Text("PriceFish" + i))));
        Assert.Equal((false, true), (Shown("LockFish0"), Shown("LockFish1")));
        Host.Press("ButtonCloseFish");
        // Closing the picker shows the saved fish 2.
        Assert.True(p.fishPlayers[2].activeSelf);
        var eatable = GameObject.Find("popUpFishEatAble");
        Assert.Equal("Player", eatable.transform.parent.tag);
        // The eatable hint under the player is hidden within 5 s and shown again within 2 s after
        // a fish is chosen.
        Host.Run(5f);
        Assert.False(eatable.GetComponent<SpriteRenderer>().enabled);
        // Fish 0 is free, so it is chosen at once and saved, the picker closes, and no coins are
        // taken.
        Host.Press("ButtonFish0");
        Assert.Equal((true, 0, false, 0), (p.fishPlayers[0].activeSelf, Pref("keyFishIndexNow"), p.gameObject.activeSelf, Coins));
        Host.Run(2f);
        Assert.True(eatable.GetComponent<SpriteRenderer>().enabled);
    }

    /// <summary>Rule: a fish or sea scene one coin short opens the shop, taking nothing; at its exact price it is bought and chosen.</summary>
    [Fact]
    public void FishAndScenePrices()
    {
        PlayLevel1();
        var p = Fishes();
        // Worked: 299 coins for the 300 fish opens the shop and charges nothing. One more coin
        // buys it, leaving 0 and saving keyFish2 and index 1.
        CoinManager.instance.UpdateCoin(299);
        Host.Press("ButtonFish1");
        Assert.Equal((true, 299, 0), (Shown("PopupShop(Clone)"), Coins, Pref("keyFish2")));
        CoinManager.instance.UpdateCoin(1);
        Host.Press("ButtonFish1");
        Assert.Equal((0, 1, 1, true), (Coins, Pref("keyFish2"), Pref("keyFishIndexNow"), p.fishPlayers[1].activeSelf));
        // Sea scene 1 costs 500: with 499 the shop opens, and at 500 it saves keyScene2, selects
        // background 1 and hides its lock.
        Map(1, 499);
        Host.Press("ButtonScene1");
        Assert.Equal((true, 499, true), (Shown("PopupShop(Clone)"), Coins, Shown("SceneLock1")));
        CoinManager.instance.UpdateCoin(1);
        Host.Press("ButtonScene1");
        Assert.Equal((0, 1, 1, false, true), (Coins, Pref("keyScene2"), BackgroundManager.instance.indexBgNow, Shown("SceneLock1"), Shown("SceneSelect1")));
    }

    /// <summary>ClickScene and an owned sea tile pick the scene free; the level shows it on BachGround.</summary>
    [Fact]
    public void ChoosingASeaScene()
    {
        // Owning keyScene3 unlocks tile 2, although its price text still reads 1000; tile 1 stays
        // locked.
        PlayerPrefs.SetInt("keyScene3", 1);
        PlayerPrefs.SetInt("keySceneIndexNow", 1);
        var m = Map(1, 0);
        Assert.Equal(("1000", false, true), (Text("ScenePrice2"), Shown("SceneLock2"), Shown("SceneLock1")));
        // ClickScene(0), called through a wired button, picks scene 0 free.
        Wire("ButtonSea0", m.PanelChooseScene, () => m.ClickScene(0)).onClick.Invoke();
        Assert.Equal(0, BackgroundManager.instance.indexBgNow);
        // The owned tile 2 is picked without charge and marked selected.
        Host.Press("ButtonScene2");
        Assert.Equal((2, 0, true), (BackgroundManager.instance.indexBgNow, Coins, Shown("SceneSelect2")));
        Host.Press("ButtonNextScene");
        Assert.False(m.PanelChooseScene.activeSelf);
        Go("ButtonLevel1");
        Assert.Equal("Level1", Scene);
        Load("Level1");
        // The level is built again with three background sprites, and BachGround must show sprite
        // 2, the saved choice.
        Build();
        BackgroundManager.instance.backgrounds = Flags.Take(3).ToArray();
        Host.Frame();
        Assert.Same(Flags[2], GameObject.Find("BachGround").GetComponent<SpriteRenderer>().sprite);
    }

    /// <summary>The first play day is saved; a reached fish gift and, a day on, a sea gift are claimed and stay so.</summary>
    [Fact]
    public void ClaimingGifts()
    {
        PlayerPrefs.SetInt("level", 5);
        Begin();
        // The first Begin saves the current time as the first play day.
        var first = DateTime.ParseExact(PlayerPrefs.GetString("keyDayLastPlay"), DayFormat, CultureInfo.InvariantCulture);
        Assert.InRange((DateTime.Now - first).TotalSeconds, 0, 5);
        Go("ButtonArchiment");
        // Level 5 reaches fish gift 1, while sea gift 1 shows 1/2 on day zero and cannot be
        // claimed.
        Assert.Equal("Claim 1/2", Labels("Fish", 1) + " " + Labels("Screen", 1));
        Assert.False(Host.Press("ClaimScreen1"));
        Assert.True(Host.Press("ClaimFish1"));
        Assert.Equal(1, Pref("keyFish2"));
        // Backdating by a day makes sea gift 1 claimable: the first reopen claims it, and the
        // second finds it already claimed.
        PlayerPrefs.SetString("keyDayLastPlay", first.AddDays(-1).ToString(DayFormat, CultureInfo.InvariantCulture));
        for (int i = 0; i < 2; i++)
        {
            Go("ButtonClosePopupGift");
            Go("ButtonArchiment");
            Assert.False(Shown("ClaimFish1"));
            Assert.Equal(i == 0, Host.Press("ClaimScreen1"));
        }
        Assert.Equal(1, Pref("keyScene2"));
    }

    /// <summary>Rule: fish gifts open at levels 5/10/15/25/30, sea gifts after 1..6 whole days, at the edge and not below.</summary>
    [Fact]
    public void GiftThresholds()
    {
        // Worked: level 14 opens the fish gifts for 5 and 10. Just under 72 hours counts 2 whole
        // days, which opens sea gifts 1 and 2, and the sea labels show days + 1 over target + 1.
        OpenGifts(14, 72 - 0.05);
        Assert.Equal("Claim Claim 14/15 14/25 14/30", Labels("Fish", 5));
        Assert.Equal("Claim Claim 3/4 3/5 3/6 3/7", Labels("Screen", 6));
        Assert.False(Host.Press("ClaimFish3"));
        // Just past each edge, level 15 and slightly over 72 hours each open one more gift.
        OpenGifts(15, 72 + 0.05);
        Assert.Equal("Claim Claim Claim 15/25 15/30", Labels("Fish", 5));
        Assert.Equal("Claim Claim Claim 4/5 4/6 4/7", Labels("Screen", 6));
        // A little over six days, at level 30, opens every gift.
        OpenGifts(30, 6 * 24 + 0.05);
        Assert.Equal("Claim Claim Claim Claim Claim", Labels("Fish", 5));
        Assert.Equal("Claim Claim Claim Claim Claim Claim", Labels("Screen", 6));
    }
}
