// Runs the game's scripts in Unity's place: it makes the scene's objects in code, then reads commands,
// one a line: "drag NAME X Y" (press on NAME, drag it to the world point and release), "wait SECONDS"
// (runs frames of 1/60 s) and "show NAME".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The show line's numbers are formatted with the current culture, so fixing it to
        // invariant keeps the decimal point a dot on every machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        MakeScene();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// Host.Clear runs first, so each call (once per test in the tests) replaces the scene instead
    /// of adding a second copy; scripts find these objects by name.
    /// </summary>
    public static void MakeScene()
    {
        Host.Clear();
        Place("Water", -5f, -2f).AddComponent<Drag>();
        Place("Honey", -4f, -2f).AddComponent<Drag>();
        Place("Sugar", -3f, -2f).AddComponent<Drag>();
        Place("Water_2", -6f, -3f).AddComponent<Drag>();
        var bubble = Place("Bubble", 5f, -3f);
        bubble.AddComponent<Drag>();
        bubble.AddComponent<tk2dSprite>();
        Place("Box", -0.915f, -0.867f).AddComponent<Drag>();
        // Box1 to Box7 start stacked on one point, left of Box.
        for (int i = 1; i <= 7; i++)
            Place("Box" + i, -4f, -0.867f).AddComponent<Drag>();
        new GameObject("Scene2").AddComponent<Scene2>();
        new GameObject("Scene6").AddComponent<Scene6>();
        new GameObject("Indicator1").AddComponent<Renderer>();
        foreach (var name in new[] { "Star_Particle", "Bubble_Particle", "Candy_Particle" })
            new GameObject(name).AddComponent<ParticleSystem>();
        foreach (var name in new[] { "InVan_Sound", "Van_Sound", "Bg_Sound" })
            new GameObject(name).AddComponent<AudioSource>();
        GameObject.Find("Bg_Sound").GetComponent<AudioSource>().volume = 0.3f;
        foreach (var name in new[] { "Indicator", "Indicator2", "Van", "Door", "Wheel1", "Wheel2", "Replay", "Rate_Us", "More" })
            new GameObject(name);
        // Each gliding object sits at x 0 on its own row, with pointB four units to its right.
        Place("Move_Box", 0f, -4f).AddComponent<Move_Box>().pointB = new Vector3(4f, -4f, 0f);
        Place("MovingObject", 0f, -5f).AddComponent<MovingObject>().pointB = new Vector3(4f, -5f, 0f);
        Place("MovingObject1", 0f, -6f).AddComponent<MovingObject1>().pointB = new Vector3(4f, -6f, 0f);
        var moving2 = Place("MovingObject2", 0f, -7f).AddComponent<MovingObject2>();
        moving2.pointB = new Vector3(4f, -7f, 0f);
        moving2.pointC = new Vector3(4f, -9f, 0f);
        Place("MovingPacked", 0f, -8f).AddComponent<MovingPacked>().pointB = new Vector3(4f, -8f, 0f);
    }

    private static GameObject Place(string name, float x, float y)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector2(x, y);
        return gameObject;
    }

    public static void Run(string line)
    {
        // Repeated spaces give no empty words, and a blank line does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // An unknown name gives null here, which drag and show report below instead of failing.
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words[0] == "wait")
        {
            // Seconds become whole frames: wait 1.5 runs 90 frames, wait 0.6 runs 36, and anything
            // under 1/120 s rounds to none.
            for (int frames = (int)Math.Round(Number(words[1]) * 60); frames > 0; frames--)
                Host.Frame(1f / 60f);
        }
        else if (words[0] != "drag" && words[0] != "show")
            Console.WriteLine($"unknown command: {line}");
        else if (target == null)
            Console.WriteLine($"{(words.Length > 1 ? words[1] : "(no name)")} is not in the scene");
        else if (words[0] == "drag")
        {
            // The press lands on the object's own position, as a click would, and only then does
            // the mouse move; scripts read Input.mousePosition when their message arrives, so this
            // order decides what press and drag see.
            Input.mousePosition = target.transform.position;
            target.SendMessage("OnMouseDown");
            Input.mousePosition = new Vector2(Number(words[2]), Number(words[3]));
            target.SendMessage("OnMouseDrag");
            target.SendMessage("OnMouseUp");
        }
        else
        {
            var t = target.transform;
            // Every component but the Transform, in the order added.
            var parts = target.GetComponents<Component>().Where(c => c != t).Select(Describe);
            // For example, a fresh Water prints "Water: position (-5, -2, 0) scale (1, 1, 1)
            // rotation 0 parent none components [Drag]".
            Console.WriteLine($"{target.name}: position {Format(t.position)} scale {Format(t.localScale)} rotation {t.eulerAngles.z:0.##}"
                + $" parent {(t.parent == null ? "none" : t.parent.name)} components [{string.Join(", ", parts)}]");
        }
    }

    /// <summary>
    /// Text that is not a number throws FormatException, which ends the run.
    /// </summary>
    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static string Format(Vector3 v) => $"({v.x:0.###}, {v.y:0.###}, {v.z:0.###})";

    /// <summary>
    /// A sprite with no name set shows as (first sprite); a component with no case here shows only
    /// its type name.
    /// </summary>
    private static string Describe(Component c) => c switch
    {
        Renderer r => $"Renderer order {r.sortingOrder}",
        tk2dSprite s => $"tk2dSprite {s.spriteName ?? "(first sprite)"}",
        ParticleSystem p => $"ParticleSystem {(p.isPlaying ? "playing" : "stopped")}",
        AudioSource a => $"AudioSource {(a.isPlaying ? "playing" : "stopped")} volume {a.volume}",
        _ => c.GetType().Name,
    };
}
