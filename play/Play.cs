// play/: the host's part, which Unity does in the real game. It builds a scene of the build list (Scenes.cs),
// reads the input one line a frame, runs the frames and prints the log, the scene loads and, at the end,
// what is on the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Play
{
    /// <summary>
    /// Plays one run: the first argument picks the scene by index or name (scene 0 if absent), each
    /// input line is played as one or more frames until input ends or the game quits, and the final
    /// state is printed at the end.
    /// </summary>
    public static void Main(string[] args)
    {
        Begin(args.Length > 0 ? args[0] : "0");
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null) Line(line);
        Show();
    }

    // La escena por indice o por nombre
    public static void Begin(string scene)
    {
        // Invariant culture makes float.Parse of click coordinates and the 0.## positions printed
        // by Show use a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.scenes = Scenes.List;
        Engine.Begin(int.TryParse(scene, out int index) ? index : Array.FindIndex(Scenes.List, s => s.name == scene));
    }

    // "N*" mantiene las teclas, clicks y botones de la linea N frames
    public static void Line(string line)
    {
        line = line.Trim();
        if (line.StartsWith("#")) return;
        if (line == "show")
        {
            Show();
            return;
        }
        int star = line.IndexOf('*');
        // With no star, IndexOf gives -1, so frames is 1 and the slice from star + 1 is the whole
        // line; "3*Space" gives 3 frames with Space held, and a line starting with "*" also plays
        // 1 frame.
        int frames = star > 0 ? int.Parse(line[..star]) : 1;
        // An empty line still plays one frame with nothing held.
        var tokens = line[(star + 1)..].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < frames && !Application.quitting; i++) Frame(tokens);
    }

    static void Frame(string[] tokens)
    {
        var keys = new List<KeyCode>();
        bool click = false;
        var at = Vector2.zero;
        Action clicks = null;
        foreach (var token in tokens)
        {
            if (token.StartsWith("click:"))
            {
                var xy = token[6..].Split(',');
                click = true;
                at = new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
            }
            else if (token.StartsWith("button:"))
            {
                // Handlers are queued, not run here: Engine.Frame calls them after mouse-down and
                // before Update, and the lookup by name happens at that moment, reaching every
                // Button on every active object with that name.
                clicks += () =>
                {
                    foreach (var button in Engine.Live().Where(g => g.name == token[7..]).SelectMany(g => g.GetComponents<Button>()))
                        button.onClick();
                };
            }
            else keys.Add(Enum.Parse<KeyCode>(token));
        }
        // Input is replaced each frame, so a key missing from the next line counts as released;
        // over an "N*" line GetKeyDown is true only on the first of the N frames.
        Input.Set(keys, click, at);
        Engine.Frame(clicks);
    }

    public static void Show()
    {
        var scene = SceneManager.GetActiveScene();
        Engine.output.WriteLine($"scene {scene.buildIndex} {scene.name}");
        foreach (var g in Engine.Live())
        {
            var p = g.transform.position;
            var line = $"  {g.name} ({p.x:0.##}, {p.y:0.##})";
            var text = g.GetComponent<TMP_Text>();
            if (text != null) line += $" \"{text.text}\"";
            var sprite = g.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.sprite != null) line += " sprite " + sprite.sprite.name;
            foreach (var script in g.GetComponents<MonoBehaviour>().Where(c => !(c is Button)))
            {
                // Only public instance fields of primitive type are listed, so strings, references
                // and vectors are left out.
                var fields = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Where(f => f.FieldType.IsPrimitive).Select(f => f.Name + "=" + f.GetValue(script));
                line += $" {script.GetType().Name}({string.Join(", ", fields)})";
            }
            Engine.output.WriteLine(line);
        }
        // Shows the file as last written by PlayerPrefs.Save, not values set since then.
        if (File.Exists("playerprefs.txt")) Engine.output.WriteLine("PlayerPrefs: " + string.Join(", ", File.ReadAllLines("playerprefs.txt")));
    }
}
