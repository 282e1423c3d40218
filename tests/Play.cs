using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does: a new save in a temporary folder, the scene that host/ builds, and
/// the commands that the player types.
/// </summary>
public abstract class Play : IDisposable
{
    protected const string Ops = "Canvas/CombatImg/OperationUI/";

    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "bug-" + Guid.NewGuid());

    protected Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Folder);
    }

    public void Dispose()
    {
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Starts the game, on a save file written beforehand when one is given.
    /// </summary>
    protected void Start(string save = null)
    {
        if (save != null)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Folder + "/JsonPerson.json", save);
        }
        Scene.Build();
    }

    /// <summary>
    /// A save file in the order that Model writes it.
    /// </summary>
    protected static string Save(int money = 100, int level = 1, int isGame = 0, int speed = 2, int shield = 2, int skins = 1, int language = 0) =>
        $"{{\"MoneyCount\":\"{money}\",\"LevelIndex\":\"{level}\",\"IsGame\":\"{isGame}\",\"SkinIndex\":\"1\",\"LevelPage\":\"0\"," +
        $"\"SpeedCount\":\"{speed}\",\"PhysicsCount\":\"{shield}\",\"SkinCount\":\"{skins}\",\"LanguageIndex\":\"{language}\"}}";

    protected static void Do(params string[] commands) => Array.ForEach(commands, Program.Run);

    /// <summary>
    /// Opens the level select and starts a level of page 1, then waits out the fade.
    /// </summary>
    protected static void Begin(int level) => Do("click Canvas/MainBg/StartGame", "click Canvas/Level/Level_1/_" + level, "wait 3");

    protected static void Walk(string button, float seconds) => Do("down " + Ops + button, "wait " + seconds, "up " + Ops + button);

    /// <summary>
    /// From the start of level 1: the key at x 3, then the door at x 12.
    /// </summary>
    protected static void Win() => Do("down " + Ops + "RightUI", "wait 1.5", "up " + Ops + "RightUI", "click " + Ops + "Feed",
        "down " + Ops + "RightUI", "wait 4.5", "up " + Ops + "RightUI", "click " + Ops + "Key", "wait 3");

    /// <summary>
    /// Whether the screen shows an object of this name.
    /// </summary>
    protected static bool Shown(string name) => Regex.IsMatch(Program.Show(), "^ *" + Regex.Escape(name) + "( |$)", RegexOptions.Multiline);

    protected static string Text(string path) => Scene.Find(path).GetComponent<Text>().text;

    protected static T Get<T>(string path) => Scene.Find(path).GetComponent<T>();

    protected static Vector3 Where(string name) => GameObject.Find(name).transform.position;

    /// <summary>
    /// What the save file holds, read by the game's own Model.
    /// </summary>
    protected static Person Saved() => new Model().person;
}
