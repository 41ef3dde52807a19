// Stands in for the Unity player, the host that would load these scripts: it builds the scene
// and prefabs, wakes the scene, runs frames and turns typed commands into taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Seconds per frame; every frame the player runs advances scene time by this amount.
    /// </summary>
    const float Step = 0.1f;

    /// <summary>
    /// Marks a bad command or a bad name; Run prints it as one "error:" line and skips the frame,
    /// while any other exception is logged and the frame still runs.
    /// </summary>
    class CommandError : Exception
    {
        public CommandError(string message) : base(message)
        {
        }
    }

    public static void Main(string[] args)
    {
        // With no argument, the data folder is the current folder.
        Start(args.Length > 0 ? args[0] : ".");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Wakes the scene with its data in dataFolder, then runs one frame.</summary>
    public static void Start(string dataFolder)
    {
        Engine.Reset();
        Application.persistentDataPath = dataFolder;
        Scene.RegisterResources();
        Scene.Build();
        Engine.Frame(Step);
    }

    /// <summary>Runs one typed command, then one frame; a wrong command or name prints one error line.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so a blank line has no first word, hits case null and returns
        // without running a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "tap" when words.Length == 2:
                    // Get throws a CommandError for an unknown or inactive name, or one without a
                    // Button, before anything is tapped.
                    Button button = Get<Button>(words[1]);
                    if (!button.interactable)
                    {
                        throw new CommandError(words[1] + " is not interactable");
                    }
                    button.onClick.Invoke();
                    break;
                case "toggle" when words.Length == 3 && (words[2] == "on" || words[2] == "off"):
                    Get<Toggle>(words[1]).isOn = words[2] == "on";
                    break;
                // The count is rounded from seconds over Step, so "wait 0.5" runs 5 frames, and
                // anything under half a step runs none; the frame at the end of Run follows either
                // way.
                case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                    for (long i = (long)Math.Round(seconds / Step); i > 0; i--)
                    {
                        Engine.Frame(Step);
                    }
                    break;
                case "drag" when words.Length > 1:
                    Drag(words.Skip(1).Select(Point).ToList());
                    break;
                case "show" when words.Length == 1:
                    // Each active object is printed depth-first, indented two spaces per level,
                    // followed by what it shows.
                    foreach ((GameObject go, int depth) in Active(Engine.Roots, 0))
                    {
                        Console.WriteLine(new string(' ', 2 * depth) + go.name + Shows(go));
                    }
                    break;
                default:
                    throw new CommandError("unknown command: " + line);
            }
        }
        catch (CommandError e)
        {
            // Returning here skips the frame below, so a rejected command leaves scene time
            // unchanged.
            Console.WriteLine("error: " + e.Message);
            return;
        }
        catch (Exception e)
        {
            // As Unity's event system does, a handler's exception is logged and play goes on.
            Debug.Log(e);
        }
        // Every command that got past its checks runs one frame, even when a handler threw.
        Engine.Frame(Step);
    }

    /// <summary>NAME as GameObject.Find finds it, NAME#k the k-th active one, a/b on below it as Transform.Find.</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        // Only the first segment may carry "#k": "item#2/label" takes the second active "item" in
        // depth-first order, then its child "label".
        string[] nth = parts[0].Split('#');
        GameObject go = nth.Length == 1 ? GameObject.Find(parts[0])
            : int.TryParse(nth[1], out int k) && k > 0 ? Active(Engine.Roots, 0).Select(a => a.go).Where(a => a.name == nth[0]).ElementAtOrDefault(k - 1) : null;
        foreach (string part in parts.Skip(1))
        {
            // A missing step leaves go null for the rest of the path.
            go = go?.transform.Find(part)?.gameObject;
        }
        // An object found but inactive is refused like a missing one.
        if (go == null || !go.activeInHierarchy)
        {
            throw new CommandError("no active object " + path);
        }
        return go;
    }

    static T Get<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>() ?? throw new CommandError(path + " has no " + typeof(T).Name);
    }

    static Vector3 Point(string text)
    {
        // A point is "x,y" in invariant culture, so "150,200.5" gives (150, 200.5, 0); a comma
        // decimal separator would split into three parts and fail.
        string[] xy = text.Split(',');
        if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            throw new CommandError("not a point: " + text);
        }
        return new Vector3(x, y, 0);
    }

    /// <summary>A finger pressed at the first point, held one frame a point, then lifted.</summary>
    static void Drag(List<Vector3> points)
    {
        // With three points the finger goes down in the first frame and is held for all three
        // frames.
        for (int i = 0; i < points.Count; i++)
        {
            Input.mousePosition = points[i];
            Input.buttonDown = i == 0;
            Input.buttonHeld = true;
            Engine.Frame(Step);
        }
        // Nothing runs a frame here, so scripts first see the finger lifted in the frame Run adds
        // after the drag.
        Input.buttonDown = Input.buttonHeld = false;
    }

    static IEnumerable<(GameObject go, int depth)> Active(IEnumerable<Transform> level, int depth)
    {
        // The level is copied before it is walked; an inactive object is skipped together with its
        // whole subtree.
        foreach (Transform transform in level.ToList().Where(t => t.gameObject.activeSelf))
        {
            yield return (transform.gameObject, depth);
            IEnumerable<Transform> children = Enumerable.Range(0, transform.childCount).Select(transform.GetChild);
            foreach ((GameObject go, int depth) child in Active(children, depth + 1))
            {
                yield return child;
            }
        }
    }

    /// <summary>What an object shows: its text, toggle state, sprite, a disabled button, a line's points.</summary>
    static string Shows(GameObject go)
    {
        // Parts are appended in a fixed order, e.g. a labelled toggle that is on gives ` "Go"
        // [on]`; an image with no sprite shows "<>".
        string shows = "";
        Text text = go.GetComponent<Text>();
        Toggle toggle = go.GetComponent<Toggle>();
        Image image = go.GetComponent<Image>();
        Button button = go.GetComponent<Button>();
        LineRenderer line = go.GetComponent<LineRenderer>();
        if (text != null)
        {
            shows += " \"" + text.text + "\"";
        }
        if (toggle != null)
        {
            shows += toggle.isOn ? " [on]" : " [off]";
        }
        if (image != null)
        {
            shows += " <" + (image.sprite?.name ?? "") + ">";
        }
        if (button != null && !button.interactable)
        {
            shows += " (not interactable)";
        }
        if (line != null)
        {
            shows += " points=" + line.positionCount;
        }
        return shows;
    }
}
