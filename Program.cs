// The start: plays the host's part for the scripts in src/. It registers the code that builds each
// scene with the engine stand-in in stubs/UnityEngine/, loads "menu" and plays frames from the
// commands typed on standard input.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The ground boxes' layer; the player's mask 1 &lt;&lt; 8 = 256 makes OverlapCircle find only
    /// colliders on this layer.
    /// </summary>
    const int groundLayer = 8;

    public static void Main()
    {
        Start();
        string line;
        // Stops at the end of input or once a frame sets Engine.quit; quit is checked first, so no
        // line is read after it.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start()
    {
        // Engine.Load runs a builder after clearing the old scene and then wakes its scripts;
        // assigning by key lets Start run again over the same entries.
        SceneManager.scenes["menu"] = () => new GameObject("Menu").AddComponent<MainMenuScript>();
        SceneManager.scenes["stats"] = () => new GameObject("Statistics").AddComponent<StatisticsScript>();
        SceneManager.scenes["gameOver"] = () =>
        {
            var gameOver = new GameObject("Game Over");
            gameOver.AddComponent<GameOverScript>();
            gameOver.AddComponent<AudioSource>();
        };
        SceneManager.scenes["level"] = Level;
        Engine.Load("menu");
        Console.WriteLine("scene: menu");
    }

    // The player runs right from x 0 on ground that ends at x 56.5; the destroyer behind it starts
    // far enough back to remove only ground that the player has left, and stays above the pit.
    static void Level()
    {
        Make("Main Camera", 0, 0).AddComponent<HUDScript>();
        Make("pausedGUI", 0, 0, "pausedGUI").AddComponent<Renderer>().enabled = false;

        var player = Make("Player", 0, 0.5f, "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1, false);
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var character = player.AddComponent<PlatformerCharacter2D>();
        typeof(PlatformerCharacter2D).GetField("whatIsGround", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(character, (LayerMask)(1 << groundLayer));
        player.AddComponent<Platformer2DUserControl>();
        // Made at world (0, 0) under the player at (0, 0.5), so it keeps an offset of -0.5, which
        // is the bottom of the player's 1x1 box.
        Make("GroundCheck", 0, 0, null, player.transform);

        // Eleven 5-wide boxes centred at 2, 7, ... 52 join edge to edge from x -0.5 to 54.5, with
        // their tops at y 0.
        for (int i = 0; i < 11; i++)
            Box(Make("Ground", 2 + 5 * i, -0.5f), 5, 1, false).gameObject.layer = groundLayer;
        // The trigger spans x 56.5 to 156.5 and y -4 to -2, below the ground.
        Box(Make("Pit", 106.5f, -3), 100, 2, true).gameObject.AddComponent<DestroyerScript>();

        // x is 8, 18 and 28, which gives nine pickups in three rounds at x, x+2 and x+4.
        for (int x = 8; x < 30; x += 10)
        {
            var round = Make("Pickups", x, 0.5f).transform;
            Box(Make("CPU", x, 0.5f, null, round), 1, 1, true).gameObject.AddComponent<CPUPowerUpScript>();
            Box(Make("HDD", x + 2, 0.5f, null, round), 1, 1, true).gameObject.AddComponent<HDDPowerUpScript>();
            Box(Make("RAM", x + 4, 0.5f, null, round), 1, 1, true).gameObject.AddComponent<RAMPowerUpScript>();
        }
        for (int x = 5; x < 60; x += 10)
            Box(Make("Sky", x, 8, "sky"), 1, 1, true);

        var destroyer = Box(Make("Destroyer", -5.5f, 7), 1, 15, true).gameObject;
        destroyer.AddComponent<GroundMover>();
        destroyer.AddComponent<DestroyerScript>();
        destroyer.AddComponent<BackgroundDestroyerScript>();
    }

    public static GameObject Make(string name, float x, float y, string tag = null, Transform parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        // The parent is set first, so the position setter stores the world position as an offset
        // from the parent; in the other order the object would be shifted by the parent's
        // position.
        if (parent != null) o.transform.parent = parent;
        o.transform.position = new Vector3(x, y);
        return o;
    }

    public static Collider2D Box(GameObject o, float width, float height, bool trigger)
    {
        var box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', 2);
        int frames = 1;
        // The line == check comes first, so words[1] is never read when it is absent; a count that
        // does not parse falls through to the help text.
        if (line == "wait" || words[0] == "wait" && int.TryParse(words[1], out frames))
            Play(frames);
        else if (Regex.IsMatch(line, @"^(key|button|mouse) \S+$"))
        {
            // Frame clears Input.down at its end, so a press lasts one frame.
            Input.down.Add(line);
            Play(1);
        }
        else if (words[0] == "click" && words.Length > 1)
        {
            GUI.clicked = words[1];
            Play(1);
        }
        else if (line == "show")
        {
            foreach (var text in GUI.drawn.Distinct().Where(t => t != ""))
                Console.WriteLine(text);
            // An object without a Renderer gives null, which is not true, so it is skipped.
            foreach (var o in Engine.objects.Where(o => o.GetComponent<Renderer>()?.enabled == true))
                Console.WriteLine(o.name);
        }
        else
            Console.WriteLine("commands: wait N, key Escape, button Jump, mouse 0, mouse 1, click TEXT, show");
    }

    static void Play(int frames)
    {
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            var scene = Engine.scene;
            Engine.Frame();
            if (Engine.scene != scene) Console.WriteLine("scene: " + Engine.scene);
            if (Engine.quit) Console.WriteLine("quit");
        }
    }
}
