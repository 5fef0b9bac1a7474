// The console host: it does the engine's part for the scenes whose scripts are in src/. It builds
// the objects each scene holds, runs frames, and passes the player's taps on, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One frame lasts 1/30 s, so "wait 3" runs Math.Round(3 / frame) = 90 frames and "wait 0.1"
    /// runs 3.
    /// </summary>
    const float frame = 1f / 30;
    public static string scene;
    /// <summary>
    /// Only objects made through Make are listed here, so Find and Screen see them. The nine boxes
    /// are reached only as children of gridbox.
    /// </summary>
    public static readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Stays null when Open gets a scene it cannot build, and a null script ends the input loop in
    /// Main.
    /// </summary>
    static MonoBehaviour script;
    /// <summary>
    /// Holds the last printed screen, so a wait prints only when the screen has changed since then.
    /// </summary>
    static string shown;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "GameSelect");
        Show();
        string line;
        // Reads one command per line until input ends or the current scene has no script.
        while (script != null && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Makes the start screen with its three sounds, as the first scene does, then opens a scene.
    public static void Start(string name)
    {
        // None of these four objects go into objects, so they are never printed. The Frame(0) call
        // below runs StartScreen.Awake, which copies the sounds to its static fields. It must run
        // before Open, because Open's Engine.Clear drops every behaviour that has not yet woken.
        var start = new GameObject("StartScreen").AddComponent<StartScreen>();
        start.correct_sound = new GameObject("correct").AddComponent<AudioSource>();
        start.wrong_sound = new GameObject("wrong").AddComponent<AudioSource>();
        start.level_sound = new GameObject("level").AddComponent<AudioSource>();
        Engine.Frame(0);
        Open(name);
    }

    // A handler of the scene's script is called as a button's On Click calls it; "wait S" runs
    // frames for S seconds. The screen is printed after each line and when it changes in a wait.
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // DeclaredOnly limits the command to public instance methods declared on the script's own
        // class. Inherited members such as StartCoroutine therefore print "unknown".
        var handler = words.Length == 1 ? script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null;
        if (handler != null)
        {
            // For "boxN_click" the fourth character picks child N-1 ("box5_click" gives '5' - '1'
            // = 4). The tap is dropped while that box's Button is disabled, but a frame still
            // runs.
            if (!words[0].StartsWith("box") || Find("gridbox").transform.GetChild(words[0][3] - '1').GetComponent<Button>().enabled)
                handler.Invoke(script, null);
            // One frame after the handler lets Update and any due coroutine step react before
            // printing. A scene the handler asked for is opened in this frame.
            Frame();
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // The loop stops early if a scene change leaves no script.
            for (int n = (int)Math.Round(seconds / frame); n > 0 && script != null; n--)
            {
                Frame();
                // The last frame is not printed here because the Show after the if-chain prints
                // it.
                if (n > 1 && Screen() != shown)
                    Show();
            }
        }
        else
            Console.WriteLine("unknown: " + line);
        // Printed after every line, including unknown ones.
        Show();
    }

    public static GameObject Find(string name) => objects.Find(o => o.name == name);

    /// <summary>
    /// Builds the screen line from the scene name and the active listed objects, in the order they
    /// were made, joined with " | ". A Text shows as "name: text". The gridbox shows as three
    /// groups of three colour letters, as in "grid: o.B ooo ooo". An object whose name ends in
    /// Panel shows as "name shows". Hidden objects are left out.
    /// </summary>
    public static string Screen()
    {
        var parts = new List<string> { scene };
        foreach (var o in objects.Where(o => o.activeSelf))
        {
            if (o.GetComponent<Text>() != null)
                parts.Add(o.name + ": " + o.GetComponent<Text>().text);
            else if (o.name == "gridbox")
                parts.Add("grid: " + string.Concat(Enumerable.Range(0, 9).Select(k => (k % 3 == 0 && k > 0 ? " " : "") + Colour(o.transform.GetChild(k).GetComponent<Image>().color))));
            else if (o.name.EndsWith("Panel"))
                parts.Add(o.name + " shows");
        }
        return string.Join(" | ", parts);
    }

    static void Show()
    {
        shown = Screen();
        Console.WriteLine(shown);
    }

    /// <summary>
    /// Any colour other than the four named ones, such as an Image's default white, prints as "o".
    /// </summary>
    static string Colour(Color c) => c == Color.blue ? "B" : c == Color.green ? "G" : c == Color.red ? "R" : c == Color.black ? "." : "o";

    static void Frame()
    {
        Engine.Frame(frame);
        // The request is cleared before Open, so the same scene is not opened again on the next
        // frame.
        if (SceneManager.requested != null)
        {
            string name = SceneManager.requested;
            SceneManager.requested = null;
            Open(name);
        }
    }

    // Builds a scene as its inspector wires it; a scene whose scripts this project doesn't hold
    // is named and ends the run.
    static void Open(string name)
    {
        // Old behaviours, coroutines and objects are dropped first, so Find and Update see only
        // the new scene.
        Engine.Clear();
        objects.Clear();
        scene = name;
        script = null;
        if (name == "GameSelect")
        {
            var menu = Make("GameSelect").AddComponent<GameSelect>();
            menu.description = Label("description").GetComponent<Text>();
            menu.TipPanel = Make("TipPanel");
            // The tip panel starts hidden. Its script shows it when a game is chosen.
            menu.TipPanel.SetActive(false);
            script = menu;
        }
        else if (name == "SimplicityGame")
        {
            var quiz = Make("SimplicityGame").AddComponent<ArithmeticGameScript>();
            quiz.gameObject.AddComponent<DbHelper>();
            quiz.question = Label("question");
            quiz.op1_button = Label("op1").GetComponent<Text>();
            quiz.op2_button = Label("op2").GetComponent<Text>();
            quiz.op3_button = Label("op3").GetComponent<Text>();
            quiz.op4_button = Label("op4").GetComponent<Text>();
            quiz.level_lable = Label("level");
            quiz.correct_lable = Label("correct");
            quiz.falses_lable = Label("falses");
            quiz.score_lable = Label("score");
            quiz.timer = Label("timer");
            // The clock starts at 10 s with minutes left at 0.
            quiz.timer.gameObject.AddComponent<MyClock>().seconds = 10;
            quiz.Panel = Make("Panel").transform;
            script = quiz;
        }
        else if (name == "FollowGame")
        {
            var follow = Make("FollowGame").AddComponent<FollowGameScript>();
            follow.gridbox = Make("gridbox").transform;
            for (int k = 1; k <= 9; k++)
            {
                // The boxes are made directly, not through Make, so they stay out of objects. They
                // are added in order, so child k is box k+1.
                var box = new GameObject("box" + k);
                box.AddComponent<Image>();
                box.AddComponent<Button>();
                box.transform.SetParent(follow.gridbox);
            }
            follow.level_lable = Label("level");
            follow.correct_lable = Label("correct");
            follow.falses_lable = Label("falses");
            follow.score_lable = Label("score");
            follow.Panel = Make("Panel").transform;
            script = follow;
        }
        else
            return;
        // GameSelect has no Panel, so Find gives null and the ?. skips it.
        Find("Panel")?.SetActive(false);
        // A zero-length frame runs Awake and Start before the first screen is printed, so the
        // screen already shows what Start set.
        Engine.Frame(0);
    }

    static GameObject Make(string name)
    {
        var o = new GameObject(name);
        objects.Add(o);
        return o;
    }

    /// <summary>
    /// Returns the Transform because some script fields take a Transform while others take the Text
    /// from it.
    /// </summary>
    static Transform Label(string name)
    {
        var o = Make(name);
        o.AddComponent<Text>();
        return o.transform;
    }
}
