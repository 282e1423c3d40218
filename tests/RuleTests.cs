/*
 * Checks the game's rules by calling the Model and the scene's Controller directly, then reading
 * the save back through a fresh Model. Each test uses the temporary folder that Play sets up.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the game rests on, through the game's own Model and the Controller that the scene made.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// Lists the nine fields in the save file's order, so one array comparison checks them all.
    /// </summary>
    static int[] Fields(Person person) => new[] { person.MoneyCount, person.LevelIndex, person.IsGame, person.SkinIndex, person.LevelPage,
        person.SpeedCount, person.PhysicsCount, person.SkinCount, person.LanguageIndex };

    [Fact]
    public void Model_WritesTheDefaultsOnTheFirstRunAndReadsASaveBackFieldByField()
    {
        Assert.Equal(new[] { 100, 1, 0, 1, 0, 2, 2, 1, 0 }, Fields(new Model().person));
        Assert.Equal(new[] { 100, 1, 0, 1, 0, 2, 2, 1, 0 }, Fields(Saved()));
        // Every value differs from its default.
        File.WriteAllText(Folder + "/JsonPerson.json", "{\"MoneyCount\":\"11\",\"LevelIndex\":\"12\",\"IsGame\":\"1\",\"SkinIndex\":\"3\",\"LevelPage\":\"2\"," +
            "\"SpeedCount\":\"6\",\"PhysicsCount\":\"7\",\"SkinCount\":\"4\",\"LanguageIndex\":\"2\"}");
        Assert.Equal(new[] { 11, 12, 1, 3, 2, 6, 7, 4, 2 }, Fields(Saved()));
    }

    [Fact]
    public void Controller_WrapsPagesGuardsLevelsPaysReplaysOwnsBothSkinsAndSavesNoCardItHasNot()
    {
        Start(Save(money: 200, level: 5, speed: 0));
        Controller controller = GameObject.Find("Canvas").GetComponent<Vive>().controller;
        int page = -1, loaded = 0;
        controller.RightLevelBtn(index => page = index);
        Assert.Equal(3, page);
        controller.LeftLevelBtn(index => page = index);
        Assert.Equal(0, page);
        // Level 6 lies past the saved level 5, and loaded keeps 0.
        controller.LoadGames(index => loaded = index, 6);
        Assert.Equal(0, loaded);

        controller.LevelAdd((level, speed, shield, isGame, money, skins, language) => { }, 3);
        // Replaying level 3, below the saved level 5, keeps LevelIndex at 5 and pays 2: 200
        // becomes 202.
        Assert.Equal(new[] { 5, 202 }, new[] { Saved().LevelIndex, Saved().MoneyCount });
        controller.BuySkin(2);
        controller.BuySkin(3);
        // The two purchases cost 150 together, 202 down to 52, and raise SkinCount from 1 to 4.
        Assert.Equal(new[] { 4, 52 }, new[] { Saved().SkinCount, Saved().MoneyCount });

        string before = File.ReadAllText(Folder + "/JsonPerson.json");
        bool used = true;
        // With SpeedCount 0 in the save, the callback gets false and the file stays byte for byte
        // the same.
        controller.SpeedBtn((ok, count) => used = ok, false, 0);
        Assert.False(used);
        Assert.Equal(before, File.ReadAllText(Folder + "/JsonPerson.json"));
    }
}
