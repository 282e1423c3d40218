using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game's scripts. It builds the scene, then plays it from
/// typed commands, one a line, until end of input or "quit".
/// </summary>
public static class Program
{
    public const float Frame = 1 / 60f;

    const string Help = "commands: click PATH, pick PATH N, down PATH, up PATH, keydown KEY, keyup KEY, wait SECONDS, show, quit";

    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scene.Build();
        Console.WriteLine(Help);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    /// <summary>
    /// Carries out one command. The player's input is followed by one frame, which sees it.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
            case "down":
            case "up":
                GameObject target = Find(argument);
                if (target == null)
                {
                    return;
                }
                if (words[0] == "click")
                {
                    EventSystem.current.Click(target);
                }
                else if (words[0] == "down")
                {
                    EventSystem.current.PointerDown(target);
                }
                else
                {
                    EventSystem.current.PointerUp(target);
                }
                break;
            case "pick":
                int space = argument.LastIndexOf(' ');
                GameObject picked = Find(space > 0 ? argument.Substring(0, space) : argument);
                if (picked == null)
                {
                    return;
                }
                Dropdown dropdown = picked.GetComponent<Dropdown>();
                if (dropdown == null || !int.TryParse(argument.Substring(space + 1), out int option))
                {
                    Console.WriteLine("pick takes a dropdown's path and an option number: " + argument);
                    return;
                }
                if (dropdown.interactable)
                {
                    Engine.Call(() => dropdown.value = option);
                }
                break;
            case "keydown":
            case "keyup":
                if (!Enum.TryParse(argument, out KeyCode key))
                {
                    Console.WriteLine("no such key: " + argument);
                    return;
                }
                if (words[0] == "keydown")
                {
                    Input.Press(key);
                }
                else
                {
                    Input.Release(key);
                }
                break;
            case "wait":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    Console.WriteLine("not a number of seconds: " + argument);
                    return;
                }
                for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
                {
                    Engine.Step(Frame);
                }
                return;
            case "show":
                Console.Write(Show());
                return;
            case "":
                return;
            default:
                Console.WriteLine("unknown command: " + line.Trim() + "; " + Help);
                return;
        }
        Engine.Step(Frame);
    }

    /// <summary>
    /// An object by its path from a root, e.g. Canvas/MainBg/StartGame.
    /// </summary>
    static GameObject Find(string path)
    {
        string[] names = path.Split('/', 2);
        Transform root = Engine.Roots.FirstOrDefault(go => go.name == names[0])?.transform;
        Transform found = root != null && names.Length > 1 ? root.Find(names[1]) : root;
        if (found == null || !Seen(found))
        {
            Console.WriteLine((found == null ? "no such object: " : "not on the screen: ") + path);
            return null;
        }
        return found.gameObject;
    }

    /// <summary>
    /// Hidden: inactive, or on the Canvas scaled to zero or parked off-screen (local y 500 or more).
    /// </summary>
    static bool Hidden(Transform t, bool ui) => !t.gameObject.activeSelf || (ui && (t.localScale.x == 0 || t.localPosition.y >= 500));

    static bool Seen(Transform t) => t.parent == null || (!Hidden(t, true) && Seen(t.parent));

    /// <summary>
    /// What the screen shows: the Canvas's objects that are active, not scaled to zero and not parked
    /// off-screen (local y 500 or more), with texts and controls; then the world's objects with their positions.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in Engine.Roots.Where(go => go.activeSelf && !go.name.StartsWith("[")))
        {
            Show(root.transform, "", root.name == "Canvas", screen);
        }
        return screen.ToString();
    }

    static void Show(Transform t, string indent, bool ui, StringBuilder screen)
    {
        if (Hidden(t, ui))
        {
            return;
        }
        screen.Append(indent + t.gameObject.name);
        if (!ui)
        {
            screen.Append(FormattableString.Invariant($" ({t.position.x:0.00}, {t.position.y:0.00})"));
            Animator animator = t.GetComponent<Animator>();
            foreach (string flag in new[] { "Go", "Jump", "Feed" }.Where(flag => animator != null && animator.GetBool(flag)))
            {
                screen.Append(" " + flag);
            }
        }
        Text text = t.GetComponent<Text>();
        if (text != null)
        {
            screen.Append(" \"" + text.text + "\"");
        }
        Selectable control = t.GetComponent<Selectable>();
        if (control != null)
        {
            screen.Append(" [" + control.GetType().Name.ToLowerInvariant());
            screen.Append(control is Toggle toggle ? (toggle.isOn ? " on" : " off") : control is Dropdown dropdown ? " " + dropdown.value : "");
            screen.Append(control.interactable ? "]" : ", locked]");
        }
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            screen.Append(" picture " + image.sprite.name);
        }
        if (image != null && image.fillAmount < 1)
        {
            screen.Append(FormattableString.Invariant($" fill {image.fillAmount:0.00}"));
        }
        screen.AppendLine();
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), indent + "  ", ui, screen);
        }
    }
}
