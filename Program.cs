// The start: does the engine's part for this game, building the scene in code and playing it from
// standard input as the README tells.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Build fills these on every load of the Game scene, so Status and the tests read whichever
    /// objects the latest load made.
    /// </summary>
    public static GameObject plane, whiteCloud, blackCloud, startButton;
    public static GameObject[] spawners;
    public static Text hpText, scoreText;
    public static Renderer background;

    public static void Main()
    {
        // One frame runs before any input is read, so the first printed status already follows an
        // Update of every script.
        Load();
        Play("none 1");
        // Reads until the end of input and prints one status line after each input line has been
        // played.
        for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(Status()))
            Play(line);
    }

    public static void Load()
    {
        Engine.scenes["Game"] = Build;
        Engine.Load("Game");
    }

    public static void Play(string line)
    {
        // The first word picks the key and the second the frame count: "right 30" holds the axis
        // at 1 for 30 steps of 1/60 s, which is half a second. A missing or unreadable count
        // leaves TryParse at 0, so no frame runs, and "click" presses the button before any frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string key = words.FirstOrDefault();
        if (key == "click")
            startButton.GetComponent<Button>().Click();
        // Any word other than left or right, including "none" or an empty line, releases the axis.
        Input.horizontal = key == "left" ? -1f : key == "right" ? 1f : 0f;
        int.TryParse(words.ElementAtOrDefault(1), out int frames);
        for (; frames > 0; frames--)
            Engine.Step(1f / 60f);
    }

    /// <summary>
    /// The zero section of the angle format makes a small negative angle that rounds to zero print
    /// as 0 rather than -0.
    /// </summary>
    static string Status() => $"time {Time.time:0.00} x {plane.transform.position.x:0.00} angle {Angle(plane.transform):0;-0;0} " +
        $"hp {hpText.text} score {scoreText.text} white {Count(whiteCloud)} black {Count(blackCloud)} " +
        $"offset {background.material.mainTextureOffset.y:0.000} start {(startButton.activeSelf ? "shown" : "hidden")}";

    // in degrees, for a turn about z alone
    public static float Angle(Transform transform) =>
        Mathf.Atan2(2f * transform.rotation.w * transform.rotation.z, 1f - 2f * transform.rotation.z * transform.rotation.z) * Mathf.Rad2Deg;

    /// <summary>
    /// The inactive prefab is not counted, but its active copies keep its name and so are counted.
    /// </summary>
    public static int Count(GameObject prefab) => Engine.objects.Count(o => o.activeSelf && o.name == prefab.name);

    static void Build()
    {
        plane = Add("Plane", "Airplane", -3f, typeof(BoxCollider2D), typeof(PlaneController), typeof(CrashAir));
        whiteCloud = Add("White cloud", "Untagged", 6f, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(DestroyCloud), typeof(IgnoreCollider));
        blackCloud = Add("Black cloud", "CloudBlack", 6f, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(DestroyCloud));
        spawners = new[] { Spawner(whiteCloud, 2f), Spawner(blackCloud, 3f) };
        // A box 40 wide and 1 tall at y -8, below the plane at -3, where falling clouds reach it.
        Add("Below the screen", "Dstr", -8f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(40f, 1f);
        background = Add("Background", "Untagged", 0f, typeof(Renderer), typeof(ScrollingBackground)).GetComponent<Renderer>();
        var scrolling = background.GetComponent<ScrollingBackground>();
        scrolling.speed = 0.1f;
        Set(scrolling, "bgRenderer", background);
        hpText = Add("HP", "Untagged", 0f, typeof(Text), typeof(HPCount)).GetComponent<Text>();
        scoreText = Add("Score", "Untagged", 0f, typeof(Text), typeof(ScoreCounter)).GetComponent<Text>();
        startButton = Add("Start", "Untagged", 0f, typeof(Button), typeof(StartButton));
        startButton.GetComponent<StartButton>().objectsToActivate = spawners;
    }

    static GameObject Add(string name, string tag, float y, params Type[] components)
    {
        var gameObject = new GameObject(name, components) { tag = tag };
        gameObject.transform.position = new Vector3(0f, y, 0f);
        return gameObject;
    }

    // the cloud kept inactive as its prefab, falling once copied
    static GameObject Spawner(GameObject cloud, float spawnRate)
    {
        // This is set on the prefab, so each copy falls at 3 units a second from its first frame.
        cloud.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -3f);
        cloud.SetActive(false);
        // Both spawners use RandomSpawnWhite, the black cloud's spawner too, and differ only in
        // the prefab and rate set by reflection below.
        var spawner = Add(cloud.name + " spawner", "Untagged", 6f, typeof(RandomSpawnWhite));
        Set(spawner.GetComponent<RandomSpawnWhite>(), "obj", cloud);
        Set(spawner.GetComponent<RandomSpawnWhite>(), "spawnRate", spawnRate);
        // The spawner stays inactive, so no cloud falls until the start button activates it.
        spawner.SetActive(false);
        return spawner;
    }

    // an inspector field, private ones included
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
