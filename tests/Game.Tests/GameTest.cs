using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in is one process-wide player loop, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, no saved preferences and a store that answers not paid.
/// Scenes are built with Level1's helpers, the way the host builds them.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset("Level1");
        PlayerPrefs.DeleteAll();
        UnityPurchasing.AnswerPaidForTests(false);
        Advertisement.AnswerForTests(ShowResult.Finished);
        Host.SystemLanguage = SystemLanguage.English;
        Random.InitState(7);
    }

    /// <summary>Level 1 as the map leaves it: level 1 unlocked, touch control, sound on; no fish spawned.</summary>
    protected static HealthScript PlayLevel1(int maxScores = 150, bool spawn = false, int level = 1)
    {
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("typeControler", 1);
        PlayerPrefs.SetInt("sound_fx", 1);
        PlayerPrefs.SetInt("music_bg", 1);
        Level1.Build(maxScores, level);
        if (!spawn) Spawner.maxNumbers = new int[4];
        Host.Frame();
        return Player;
    }

    protected static HealthScript Player => GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>();
    protected static AddFishLevel1 Spawner => GameObject.Find("AddFish").GetComponent<AddFishLevel1>();
    protected static GameManager Manager => GameObject.Find("Scripts").GetComponent<GameManager>();

    /// <summary>A fish of the spawner's kind (0-3) held still at a point, counted as the spawner counts it.</summary>
    protected static HealthScript Fish(int kind, float x, float y)
    {
        var fish = Object.Instantiate(Spawner.prefabs[kind]);
        fish.name = (1001 + kind).ToString();
        fish.GetComponent<FishScript>().enabled = false;
        fish.transform.position = new Vector3(x, y, 0);
        var count = typeof(AddFishLevel).GetField("numberFish" + (kind + 1) + "curnet");
        count.SetValue(Spawner, (int)count.GetValue(Spawner) + 1);
        return fish.GetComponent<HealthScript>();
    }

    /// <summary>What the game and the stand-ins print while act runs.</summary>
    protected static string Output(System.Action act)
    {
        var old = System.Console.Out;
        var w = new System.IO.StringWriter();
        System.Console.SetOut(w);
        try { act(); } finally { System.Console.SetOut(old); }
        return w.ToString();
    }

    /// <summary>A mouse tap on a world point, then a frame.</summary>
    protected static void Tap(float x, float y)
    {
        Host.Click(Level1.ScreenPoint(new Vector3(x, y)));
        Host.Frame();
    }

    /// <summary>Sprites told apart from each other.</summary>
    protected static Sprite[] DistinctSprites(int n) =>
        Enumerable.Range(0, n).Select(_ => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero)).ToArray();

    /// <summary>Runs frames until the condition holds or the seconds run out.</summary>
    protected static bool RunUntil(System.Func<bool> done, float seconds = 10f)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Host.Frame();
        return done();
    }
}
