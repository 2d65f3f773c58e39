// The host's input and output: touches, waiting, UI button clicks and a text picture of the scene.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Printed here for an unknown command, and by Program when a command's arguments are missing
    /// or can't be read.
    /// </summary>
    public const string Usage = "commands: touch X Y | wait S | click Method [arg] | show | quit";

    // Runs one command line; quit sends OnApplicationQuit and returns false.
    public static bool Execute(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm, and a blank line gives an empty
        // array whose null first word does nothing. A missing argument makes w[1] or w[2] throw
        // IndexOutOfRangeException, which Program catches to print Usage.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null: break;
            case "touch": Touch(Number(w[1]), Number(w[2])); break;
            // Host.Run rounds to whole frames, so with the default 0.02 s step "wait 1" runs 50
            // frames.
            case "wait": Host.Run(Number(w[1])); break;
            case "click": Console.WriteLine(Click(w[1], w.ElementAtOrDefault(2))); break;
            case "show": Console.Write(Show()); break;
            case "quit":
                Host.Quit();
                return false;
            default: Console.WriteLine(Usage); break;
        }
        return true;
    }

    /// <summary>
    /// Invariant culture keeps "0.5" readable under any locale; text that is not a number throws
    /// FormatException.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // A finger down, moved and lifted at one screen point, over three frames.
    public static void Touch(float x, float y)
    {
        // Each phase gets a frame of its own and the list is emptied after it. The game sees
        // Began, then Moved, then Ended, never two at once, over three frames (0.06 s at the
        // default step).
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
        {
            Host.touches.Add(new UnityEngine.Touch { position = new Vector2(x, y), phase = phase });
            Host.Frame();
            Host.touches.Clear();
        }
    }

    // What a UI button does: calls the public method on the scene's behaviour that has it.
    public static string Click(string method, string arg = null)
    {
        // The first live behaviour, in creation order, whose own type declares the public method
        // is the one called. DeclaredOnly keeps inherited methods from matching.
        foreach (var c in Host.Live().OfType<MonoBehaviour>())
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            // Every parameter takes the one argument. An int parameter parses it, a GameObject
            // parameter gets the first live object with that name (none throws
            // InvalidOperationException), and any other parameter gets the raw string, which is
            // null when no argument was given.
            var args = m.GetParameters().Select(p =>
                p.ParameterType == typeof(int) ? int.Parse(arg) :
                p.ParameterType == typeof(GameObject) ? Host.Live().Select(l => l.gameObject).First(g => g.name == arg) :
                (object)arg).ToArray();
            m.Invoke(c, args);
            return "clicked " + c.GetType().Name + "." + method;
        }
        return "no behaviour in the scene has " + method;
    }

    /// <summary>
    /// Drops a z of 0.00 from the text, so a point on the game's plane prints with two coordinates.
    /// </summary>
    static string At(Vector3 p) => p.ToString().Replace(", 0.00)", ")");

    public static string Show()
    {
        var s = new StringBuilder("scene " + Application.loadedLevel);
        if (GameManager.instance != null)
            s.Append(" | level " + GameManager.instance.levelId + " | balls " + GameManager.instance.ballCount);
        s.AppendLine(" | high score " + PlayerPrefs.GetInt("maxLevel") + " | coins " + PlayerPrefs.GetInt("coins") + (Time.timeScale == 0 ? " | stopped" : ""));
        s.AppendLine("panels: " + string.Join(" ", Scenes.panels.Where(p => p != null && p.activeInHierarchy).Select(p => p.name)));
        // The menu scene has no GameManager, so its picture is only the header and the active
        // panels.
        if (GameManager.instance == null) return s.ToString();
        // Bricks are found by tag and power-ups by layer, so arrows, which carry their own tag,
        // are still included.
        var items = GameObject.FindGameObjectsWithTag("Brick").Concat(FindLayer(Scenes.PowerUpLayer)).ToList();
        // The field, one character cell per spawn column and row.
        for (float y = Scenes.SpawnY; y > -3.2f; y -= Scenes.RowStep)
        {
            // Rows run from SpawnY down by RowStep while above -3.2: 4.2, 3.4, 2.6 and on to -3.0,
            // ten rows in all.
            s.Append(y.ToString("0.0", CultureInfo.InvariantCulture).PadLeft(5) + " |");
            for (int col = 0; col < 7; col++)
            {
                // Matches the spawn points built in Scenes.Game: column 0 at -2.4, column 6 at
                // 2.4.
                float x = -2.4f + Scenes.RowStep * col;
                // A tolerance of 0.4, half a step, puts an item in the cell nearest to it; if two
                // items are that close, the first in the list is shown.
                var here = items.FirstOrDefault(g => Math.Abs(g.transform.position.x - x) < 0.4f && Math.Abs(g.transform.position.y - y) < 0.4f);
                // A brick shows its health, a power-up its tag and an empty cell a dot, each
                // right-aligned in six characters.
                s.Append((here == null ? "." : here.GetComponent<Brick>() is Brick b ? b.Health.ToString() : here.tag).PadLeft(6));
            }
            s.AppendLine();
        }
        foreach (var g in items)
            s.AppendLine("  " + g.name.Replace("(Clone)", "") + " " + At(g.transform.position) + (g.GetComponent<Brick>() is Brick b ? " health " + b.Health : ""));
        // Only active objects tagged "ball" are counted, so the prefabs, which Host keeps out of
        // the scene, never show.
        var balls = GameObject.FindGameObjectsWithTag("ball");
        s.AppendLine("balls in flight: " + balls.Length + " " + string.Join(" ", balls.Select(b => At(b.transform.position))));
        return s.ToString();
    }

    static GameObject[] FindLayer(int layer) => UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.layer == layer).ToArray();
}
