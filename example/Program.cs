using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the host's part for Level 1. One command a line on standard input:
/// "X Y" drags the finger to that screen point, "click NAME" presses the active button on the object
/// of that name, "wait S" lets S seconds pass. A state line is printed after each.
/// </summary>
public static class Program
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Main()
    {
        Host.Reset("Level1");
        UnityEngine.Random.InitState(1);
        // Saved as the menu and the map leave them on a first run.
        PlayerPrefs.SetInt("level", 1);
        PlayerPrefs.SetInt("typeControler", 1);
        PlayerPrefs.SetInt("music_bg", 1);
        PlayerPrefs.SetInt("sound_fx", 1);
        PlayerPrefs.SetInt("Language", 3);
        Level1.Build();
        Host.Frame();
        Console.WriteLine(State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "click")
            {
                if (!Host.Press(words[1])) Console.WriteLine("no active button " + words[1]);
                Host.Frame();
            }
            else if (words[0] == "wait") Host.Run(float.Parse(words[1], Inv));
            else Drag(new Vector2(float.Parse(words[0], Inv), float.Parse(words[1], Inv)));
            Console.WriteLine(State());
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Level1")
            {
                Console.WriteLine("Level 1 is over; this example hosts only Level 1.");
                return;
            }
        }
        Console.WriteLine(State());
    }

    /// <summary>The finger goes down on the fish and moves to the point at 600 pixels a second.</summary>
    static void Drag(Vector2 target)
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) Level1.Drag(Level1.ScreenPoint(player.transform.position), target);
    }

    static string State()
    {
        var player = GameObject.FindGameObjectWithTag("Player")?.GetComponent<HealthScript>();
        int swimming = GameObject.Find("AddFish")?.GetComponent<AddFishLevel1>() is AddFishLevel1 a
            ? a.numberFish1curnet + a.numberFish2curnet + a.numberFish3curnet + a.numberFish4curnet : 0;
        string[] names = { "PopupExtraLife", "PopupGameOver", "PopupPause", "WinPopup", "PopupComplete" };
        var open = names.Where(n => GameObject.Find(n) is GameObject g && (g.GetComponent<Animator>() == null || g.GetComponent<Animator>().GetBool("show")))
            .Concat(GameObject.Find("Canvas")?.transform.Cast<Transform>().Select(t => t.name) ?? Enumerable.Empty<string>());
        return string.Format(Inv, "t={0:F1} scene={1} score={2} lives={3} fishLevel={4} fish={5} savedLevel={6} coins={7} popups=[{8}]",
            Time.time, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, player?.scores, player?.lifes, player?.level,
            swimming, PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("coin"), string.Join(",", open));
    }
}
