using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scene holds for src/: the Canvas with every child that the scripts
/// look up, the camera, the lift manager and the three players; and the assets that Resources.Load asks
/// for. Then the objects wake as in Unity and the first frame runs.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Each line: a path under the Canvas, then the components on it.
    /// </summary>
    static readonly string[] Canvas =
    {
        "MainBg/StartGame Button", "MainBg/StartGame/Text Text", "MainBg/Endless Button", "MainBg/Endless/Text Text",
        "MainBg/Music Button", "MainBg/Music/Off", "MainBg/GameSet Button", "MainBg/HelpBtn Button", "MainBg/Shop Button",
        "MainBg/MainPlayer Image",
        "MainBg/ShopUI ShopUI", "MainBg/ShopUI/Logo Text", "MainBg/ShopUI/SpeedUp/Buy Button", "MainBg/ShopUI/SpeedUp/Buy/Text Text",
        "MainBg/ShopUI/SpeedUp/Count Text", "MainBg/ShopUI/Shield/Buy Button", "MainBg/ShopUI/Shield/Buy/Text Text",
        "MainBg/ShopUI/Shield/Count Text", "MainBg/ShopUI/Money/MonetCount Text", "MainBg/ShopUI/BackHomepage Button",
        "MainBg/Skin/Text Text", "MainBg/Skin/Player_1 Toggle",
        "SetUI/Language Dropdown", "SetUI/LoadMain Button", "SetUI/Connection Text", "SetUI/Give Text",
        "HelpUI/Text Text", "HelpUI/GetBack Button",
        "CombatImg/OperationUI OperationUI OperationManager", "CombatImg/OperationUI/StartGame Button", "CombatImg/OperationUI/NoGame Button",
        "CombatImg/OperationUI/GameShade/Text Text", "CombatImg/OperationUI/Feed FeedUI", "CombatImg/OperationUI/Jump JumpUI",
        "CombatImg/OperationUI/leftUI LeftUI", "CombatImg/OperationUI/RightUI RightUI",
        "CombatImg/OperationUI/SpeedUp Button", "CombatImg/OperationUI/SpeedUp/Cooling Image", "CombatImg/OperationUI/SpeedUp/Count Text",
        "CombatImg/OperationUI/Physics Button", "CombatImg/OperationUI/Physics/Cooling Image", "CombatImg/OperationUI/Physics/Count Text",
        "CombatImg/OperationUI/Key Button KeyUI", "CombatImg/OperationUI/TimerImg/Text Text",
        "VictoryUI VictoryUI", "VictoryUI/Logo Text", "VictoryUI/Text Text", "VictoryUI/LoadMain Button", "VictoryUI/LoadMain/Text Text",
        "VictoryUI/NextTime Button", "VictoryUI/NextTime/Text Text",
        "LosingUI LosingUI", "LosingUI/Logo Text", "LosingUI/LoadMain Button", "LosingUI/LoadMain/Text Text",
        "LosingUI/NextTime Button", "LosingUI/NextTime/Text Text",
        "Level/BackHomepage Button", "Level/LeftLevel Button", "Level/RightLevel Button",
    };

    /// <summary>
    /// The lifts that each map's script finds.
    /// </summary>
    static readonly Dictionary<int, string> Lifts = new Dictionary<int, string>
    {
        [1] = "Lift", [2] = "Lift Lift_1", [3] = "LiftList/Lift LiftList/Lift_1 LiftList/Lift_2", [4] = "LiftList/Lift LiftList/Lift_1 LiftList/Lift_2",
        [5] = "LiftList/Lift_1 LiftList/Lift_2", [6] = "LiftList/Lift LiftList/Lift_2 LiftList/Lift_3", [9] = "LiftList/Lift_2 LiftList/Lift_3",
        [11] = "LiftList/Lift_2", [12] = "LiftList/Lift_1 LiftList/Lift_2",
    };

    static readonly Dictionary<string, Type> Components = typeof(Vive).Assembly.GetTypes().Concat(typeof(Component).Assembly.GetTypes())
        .Where(type => typeof(Component).IsAssignableFrom(type)).ToDictionary(type => type.Name);

    static Transform canvas;

    public static void Build()
    {
        Engine.Reset();
        for (int skin = 1; skin <= 3; skin++)
        {
            Resources.Register("SkinList/Skin_" + skin, new Sprite { name = "Skin_" + skin });
        }
        canvas = new GameObject("Canvas").transform;
        Add(canvas, " Vive SetUI Example AudioSource");
        List<string> lines = Canvas.ToList();
        foreach (int skin in new[] { 2, 3 })
        {
            string player = "MainBg/Skin/Player_" + skin;
            lines.AddRange(new[] { player + " Toggle", player + "/Buy Button", player + "/Buy/Text Text", player + "/Hint/Text Text",
                player + "/Hint/Yes Button", player + "/Hint/Yes/Text Text", player + "/Hint/No Button", player + "/Hint/No/Text Text" });
        }
        // Levels 1-15 on page 1, 16-30 on page 2, 31-45 on page 3, 46-50 on page 4, each with its lock as child 0.
        for (int level = 1; level <= 50; level++)
        {
            string button = "Level/Level_" + Math.Min((level - 1) / 15 + 1, 4) + "/_" + level;
            lines.AddRange(new[] { button + " Button", button + "/Lock" });
        }
        lines.AddRange(new[] { "Interim Image Interim", "PeopleHint PeopleHint", "PeopleHint/HintText Text", "PeopleHint/HintText/NextBtn Button",
            "PeopleHint/HintText/NextBtn/Text Text", "Hint Text Hint" });
        lines.ForEach(line => Add(canvas, line));

        Find("MainBg/Music/Off").SetActive(false);
        Find("MainBg/ShopUI").transform.localPosition = new Vector3(0, 700, 0);
        Find("SetUI").transform.localPosition = new Vector3(0, 700, 0);
        Find("Hint").transform.localPosition = new Vector3(0, 500, 0);
        foreach (string hidden in new[] { "Level", "VictoryUI", "LosingUI", "Level/Level_2", "Level/Level_3", "Level/Level_4" })
        {
            Find(hidden).transform.localScale = Vector3.zero;
        }
        Find("MainBg/MainPlayer").GetComponent<Image>().sprite = Resources.Load<Sprite>("SkinList/Skin_1");
        Find("Interim").GetComponent<Image>().color = new Color(0, 0, 0, 1);
        Find("CombatImg/OperationUI/Key").GetComponent<Button>().interactable = false;
        // The skin toggles are one group: turning one on turns the others off.
        Toggle[] skins = new[] { 1, 2, 3 }.Select(skin => Find("MainBg/Skin/Player_" + skin).GetComponent<Toggle>()).ToArray();
        foreach (Toggle skin in skins)
        {
            skin.onValueChanged.AddListener(on => skins.Where(other => on && other != skin).ToList().ForEach(other => other.isOn = false));
        }
        skins[0].isOn = true;
        skins[1].interactable = skins[2].interactable = false;

        new GameObject("Main Camera").transform.position = new Vector3(0, 0, -10);
        new GameObject("MapManager").AddComponent<MapManager>();
        for (int player = 1; player <= 3; player++)
        {
            GameObject body = new GameObject("Player" + player) { tag = "Player" };
            Add(body.transform, " Animator Rigidbody2D");
            BoxCollider2D feet = body.AddComponent<BoxCollider2D>();
            feet.size = new Vector2(0.5f, 0.2f);
            feet.offset = new Vector2(0, 0.1f);
        }
        for (int level = 1; level <= 50; level++)
        {
            Resources.Register("MapList/Map_" + level, Map(level));
        }
        Engine.Wake();
        Engine.Step(Program.Frame);
    }

    /// <summary>
    /// An object under the Canvas by path, inactive ones too.
    /// </summary>
    public static GameObject Find(string path) => canvas.Find(path)?.gameObject;

    /// <summary>
    /// A level: its script, its lifts, a floor on the Barrier layer with its top at y 0 from x -5 to 20,
    /// the key, the two cards and the door just above it, and the pit below its far end.
    /// </summary>
    static GameObject Map(int level)
    {
        GameObject map = new GameObject("Map_" + level);
        if (Components.TryGetValue(map.name, out Type script))
        {
            map.AddComponent(script);
        }
        foreach (string lift in Lifts.TryGetValue(level, out string lifts) ? lifts.Split(' ') : new string[0])
        {
            Add(map.transform, lift);
        }
        Box(map, "Floor", 7.5f, -0.5f, 25, 1, false).layer = LayerMask.NameToLayer("Barrier");
        Box(map, "GameKey", 3, 0.5f, 0.6f, 0.5f, true);
        Box(map, "SpeedUp", 6, 0.5f, 0.6f, 0.5f, true);
        Box(map, "Shield", 9, 0.5f, 0.6f, 0.5f, true);
        Box(map, "Carnet", 12, 1, 1, 1.5f, true);
        Box(map, "Pit", 25, -5, 10, 2, true).AddComponent<GameIdie>();
        return map;
    }

    static GameObject Box(GameObject map, string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject box = Add(map.transform, name);
        box.transform.localPosition = new Vector3(x, y, 0);
        BoxCollider2D collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Makes the path's objects that are missing, then puts the named components on its last one.
    /// </summary>
    static GameObject Add(Transform parent, string line)
    {
        string[] words = line.Split(' ');
        Transform target = parent;
        foreach (string name in words[0].Split('/').Where(name => name != ""))
        {
            target = target.Find(name) ?? new GameObject(name) { transform = { parent = target } }.transform;
        }
        foreach (string component in words.Skip(1))
        {
            target.gameObject.AddComponent(Components[component]);
        }
        return target.gameObject;
    }
}
