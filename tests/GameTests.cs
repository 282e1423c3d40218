/*
 * Drives the game end to end through the Play base class, one behaviour per test. Each test starts
 * from a default or hand-built save, steers the scene along Canvas paths, and then checks visible
 * text, active objects, component state, positions and the JSON written back. Start and Save set
 * up a run, Begin enters a level, and Shown, Text, Get, Where and Saved read the outcome, so every
 * assertion follows the steps that produce it. Several tests restart part-way with a new save or
 * Scene.Build to prove that state survives a restart. Tests that check ads capture Console output,
 * because ad requests and toasts appear there as printed lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each part of the game, played through host/.
/// </summary>
public class GameTests : Play
{
    /// <summary>
    /// With no save, the first Start writes the nine default keys as strings and shows the Chinese
    /// menu text (language 0). Rewriting the file and rebuilding the scene then proves that every
    /// shown value comes from the save rather than from scene defaults.
    /// </summary>
    [Fact]
    public void Start_WritesTheDefaultsAndALaterStartFollowsTheSave()
    {
        Start();
        Assert.True(Shown("MainBg"));
        Assert.Equal("{\"MoneyCount\":\"100\",\"LevelIndex\":\"1\",\"IsGame\":\"0\",\"SkinIndex\":\"1\",\"LevelPage\":\"0\",\"SpeedCount\":\"2\",\"PhysicsCount\":\"2\",\"SkinCount\":\"1\",\"LanguageIndex\":\"0\"}",
            File.ReadAllText(Folder + "/JsonPerson.json"));
        Assert.Equal("开始游戏", Text("MainBg/StartGame/Text"));

        // Level 3 unlocks pages _1 to _3, so _3 has no lock and _4 keeps its lock. Two skins owned
        // makes Player_2 selectable, and language 1 switches the menu to English.
        File.WriteAllText(Folder + "/JsonPerson.json", Save(money: 37, level: 3, speed: 5, shield: 4, skins: 2, language: 1));
        Scene.Build();
        Assert.Equal(new[] { "37", "5", "4" }, new[] { Text("MainBg/ShopUI/Money/MonetCount"), Text("MainBg/ShopUI/SpeedUp/Count"), Text("MainBg/ShopUI/Shield/Count") });
        Assert.False(Scene.Find("Level/Level_1/_3/Lock").activeSelf);
        Assert.True(Scene.Find("Level/Level_1/_4/Lock").activeSelf);
        Assert.Equal("StartGame", Text("MainBg/StartGame/Text"));
        Assert.True(Get<Toggle>("MainBg/Skin/Player_2").interactable);
    }

    /// <summary>
    /// The settings panel must not open while Help is open, so the first GameSet click is ignored
    /// until GetBack closes Help.
    /// </summary>
    [Fact]
    public void Settings_SlideInOnlyAloneAndTheLanguageIsSavedForTheNextStart()
    {
        Start();
        Do("click Canvas/MainBg/HelpBtn", "click Canvas/MainBg/GameSet", "wait 0.5");
        Assert.False(Shown("SetUI"));
        Do("click Canvas/HelpUI/GetBack", "click Canvas/MainBg/GameSet", "wait 0.5");
        Assert.True(Shown("SetUI"));
        // Dropdown index 2 selects Japanese and index 1 selects English. The VictoryUI label
        // changes even though that panel is hidden, which shows that a language switch relabels
        // every panel and not only the visible ones.
        Do("pick Canvas/SetUI/Language 2");
        Assert.Equal("ゲームを始める", Text("MainBg/StartGame/Text"));
        Do("pick Canvas/SetUI/Language 1");
        Assert.Equal("The next level", Text("VictoryUI/NextTime/Text"));
        Do("click Canvas/SetUI/LoadMain", "wait 0.5");
        Assert.False(Shown("SetUI"));

        // Rebuilding the scene keeps English and sets the dropdown back to index 1, so the choice
        // was saved and not just applied in memory.
        Scene.Build();
        Assert.Equal("StartGame", Text("MainBg/StartGame/Text"));
        Assert.Equal(1, Get<Dropdown>("SetUI/Language").value);
    }

    [Fact]
    public void Help_SlidesInAndBackOut()
    {
        Start();
        Do("click Canvas/MainBg/HelpBtn", "wait 0.5");
        Assert.True(Shown("HelpUI"));
        Do("click Canvas/HelpUI/GetBack", "wait 0.5");
        Assert.False(Shown("HelpUI"));
    }

    /// <summary>
    /// Music is tied to the AudioSource on Canvas, and the Off mark is visible exactly while that
    /// source is disabled.
    /// </summary>
    [Fact]
    public void Music_TurnsOffWithItsMarkAndBackOn()
    {
        Start();
        Do("click Canvas/MainBg/Music");
        Assert.False(GameObject.Find("Canvas").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("Off"));
        Do("click Canvas/MainBg/Music");
        Assert.True(GameObject.Find("Canvas").GetComponent<AudioSource>().enabled);
        Assert.False(Shown("Off"));
    }

    [Fact]
    public void EndlessMode_HintsThatItIsComing()
    {
        Start();
        Do("click Canvas/MainBg/Endless", "wait 0.5");
        Assert.True(Shown("Hint"));
        Assert.Equal("敬请期待", Text("Hint"));
    }

    /// <summary>
    /// Each card costs 3 coins. With 6 coins, one SpeedUp and one Shield purchase take each count
    /// from the default 2 to 3 and the money to 0. A second pair of purchases at 0 coins changes
    /// nothing, and the saved JSON matches the screen.
    /// </summary>
    [Fact]
    public void Shop_SellsCardsForThreeCoinsAndNothingWithFewer()
    {
        Start(Save(money: 6));
        Do("click Canvas/MainBg/Shop", "wait 0.5", "click Canvas/MainBg/ShopUI/SpeedUp/Buy", "click Canvas/MainBg/ShopUI/Shield/Buy");
        Assert.Equal(new[] { "3", "3", "0" }, new[] { Text("MainBg/ShopUI/SpeedUp/Count"), Text("MainBg/ShopUI/Shield/Count"), Text("MainBg/ShopUI/Money/MonetCount") });
        Do("click Canvas/MainBg/ShopUI/SpeedUp/Buy", "click Canvas/MainBg/ShopUI/Shield/Buy");
        Assert.Equal("3", Text("MainBg/ShopUI/SpeedUp/Count"));
        Person saved = Saved();
        Assert.Equal(new[] { 3, 3, 0 }, new[] { saved.SpeedCount, saved.PhysicsCount, saved.MoneyCount });
        Do("click Canvas/MainBg/ShopUI/BackHomepage", "wait 0.5");
        Assert.False(Shown("ShopUI"));
    }

    /// <summary>
    /// A skin costs 50: the default 100 coins drop to 50. Player_3 then costs more than the 50
    /// left, so its purchase fails and shows the not-enough-coins hint. No closes the confirm box
    /// without any change.
    /// </summary>
    [Fact]
    public void Skins_AreBoughtWhenTheMoneyIsThereAndChooseThePicturesAndThePlayer()
    {
        Start();
        Do("click Canvas/MainBg/Skin/Player_2/Buy", "click Canvas/MainBg/Skin/Player_2/Hint/Yes");
        Assert.Equal("50", Text("MainBg/ShopUI/Money/MonetCount"));
        Assert.False(Scene.Find("MainBg/Skin/Player_2/Buy").activeSelf);
        Assert.True(Get<Toggle>("MainBg/Skin/Player_2").interactable);
        Assert.Equal(2, Saved().SkinCount);
        Do("click Canvas/MainBg/Skin/Player_3/Buy", "click Canvas/MainBg/Skin/Player_3/Hint/Yes", "wait 0.5");
        Assert.Equal("金币不足无法购买", Text("Hint"));
        Do("click Canvas/MainBg/Skin/Player_3/Hint/No");
        Assert.False(Scene.Find("MainBg/Skin/Player_3/Hint").activeSelf);

        // Choosing Player_2 changes the menu sprite and switches off Player_1's toggle. Begin then
        // spawns Player2 at the origin and creates no Player1 at all.
        Do("click Canvas/MainBg/Skin/Player_2");
        Assert.Equal("Skin_2", Get<Image>("MainBg/MainPlayer").sprite.name);
        Assert.False(Get<Toggle>("MainBg/Skin/Player_1").isOn);
        Begin(1);
        Assert.Equal(Vector3.zero, Where("Player2"));
        Assert.Null(GameObject.Find("Player1"));
    }

    /// <summary>
    /// With level 2 saved, page _2 is open and _3 is still locked. Switching pages always leaves
    /// exactly one page shown.
    /// </summary>
    [Fact]
    public void LevelSelect_PagesWrapRoundAndShowTheUnlockedLevels()
    {
        Start(Save(level: 2));
        Do("click Canvas/MainBg/StartGame");
        Assert.False(Shown("MainBg"));
        Assert.True(Shown("Level_1"));
        Assert.False(Scene.Find("Level/Level_1/_2/Lock").activeSelf);
        Assert.True(Scene.Find("Level/Level_1/_3/Lock").activeSelf);
        Do("click Canvas/Level/LeftLevel", "wait 0.5");
        Assert.True(Shown("Level_2"));
        Assert.False(Shown("Level_1"));
        Do("click Canvas/Level/RightLevel", "click Canvas/Level/RightLevel", "wait 0.5");
        Assert.True(Shown("Level_4"));
        Do("click Canvas/Level/BackHomepage");
        Assert.True(Shown("MainBg"));
        Assert.False(Shown("Level"));
    }

    /// <summary>
    /// With the default save only level 1 is open. Clicking the locked _2 loads no map even after 3
    /// seconds and leaves combat hidden.
    /// </summary>
    [Fact]
    public void StartALevel_LoadsTheMapAndBindsThePlayerButNotWhenLocked()
    {
        Start();
        Do("click Canvas/MainBg/StartGame", "click Canvas/Level/Level_1/_2", "wait 3");
        Assert.Null(GameObject.Find("Map_2(Clone)"));
        Assert.False(Shown("CombatImg"));
        // The Interim screen stays up for about 3 seconds. After that Map_1 is cloned, Player1
        // stands at the origin and becomes the RightUI target, and the camera follows the player's
        // x.
        Do("click Canvas/Level/Level_1/_1", "wait 0.5");
        Assert.True(Shown("Interim"));
        Do("wait 2.5");
        Assert.False(Shown("Interim"));
        Assert.True(Shown("CombatImg"));
        Assert.NotNull(GameObject.Find("Map_1(Clone)"));
        Assert.Equal(Vector3.zero, Where("Player1"));
        Assert.Equal(GameObject.Find("Player1").transform, Get<RightUI>("CombatImg/OperationUI/RightUI").Player);
        Walk("RightUI", 1);
        Assert.Equal(Where("Player1").x, Where("Main Camera").x);
    }

    /// <summary>
    /// isGame is 0 by default, so the first play shows the three-line intro in the saved language.
    /// The 240-second countdown only starts after the last line: 1.1 seconds later it shows 239.
    /// </summary>
    [Fact]
    public void Intro_TypesThreeLinesInTheLanguageThenTheCountdownStartsButOnlyOnTheFirstPlay()
    {
        Start(Save(language: 1));
        Begin(1);
        Do("wait 2.5");
        Assert.Equal("Hello, little Blue bug, welcome to The Insect farm", Text("PeopleHint/HintText"));
        Do("click Canvas/PeopleHint/HintText/NextBtn", "wait 2.5");
        Assert.Equal("You need to find the key to open the exit", Text("PeopleHint/HintText"));
        Do("click Canvas/PeopleHint/HintText/NextBtn", "wait 3.5", "click Canvas/PeopleHint/HintText/NextBtn", "wait 1.1");
        Assert.False(Shown("PeopleHint"));
        Assert.Equal("239", Text("CombatImg/OperationUI/TimerImg/Text"));

        // With isGame 1 the intro is skipped and the countdown starts at once.
        Start(Save(isGame: 1));
        Begin(1);
        Do("wait 1.1");
        Assert.False(Shown("PeopleHint"));
        Assert.Equal("239", Text("CombatImg/OperationUI/TimerImg/Text"));
    }

    /// <summary>
    /// Holding RightUI for 1 second moves the player from 0 to about x 2, so walking speed is about
    /// 2 units per second. Half a second to the left brings the player back to about 1.
    /// </summary>
    [Fact]
    public void MoveAndJump_WalkBothWaysJumpFromTheGroundOnlyAndRunWithM()
    {
        Start(Save(isGame: 1));
        Begin(1);
        Do("down " + Ops + "RightUI", "wait 1");
        Assert.True(GameObject.Find("Player1").GetComponent<Animator>().GetBool("Go"));
        Do("up " + Ops + "RightUI");
        Assert.InRange(Where("Player1").x, 1.9f, 2.1f);
        Walk("leftUI", 0.5f);
        Assert.InRange(Where("Player1").x, 0.9f, 1.1f);
        // P jumps, and once the player lands, y returns to 0. The second Jump click comes 0.3
        // seconds into the air, and y stays within a single jump's height, so a jump only starts
        // from the ground.
        Do("keydown P", "wait 0.3");
        Assert.InRange(Where("Player1").y, 0.5f, 1.3f);
        Do("keyup P", "wait 1.5");
        Assert.InRange(Where("Player1").y, -0.01f, 0.01f);
        Do("click " + Ops + "Jump", "wait 0.3", "click " + Ops + "Jump", "wait 0.3");
        Assert.InRange(Where("Player1").y, 0.5f, 1.5f);
        // Holding M while walking 1 second from x about 1 reaches about 4.5, so running is about
        // 3.5 units per second.
        Do("wait 1.5", "keydown M");
        Walk("RightUI", 1);
        Do("keyup M");
        Assert.InRange(Where("Player1").x, 4.4f, 4.7f);
    }

    /// <summary>
    /// Map_1 has a pickup every 1.5 units: the key, then a speed card, then a shield card. Each
    /// card raises its count from 2 to 3, and the pickups are saved as they happen.
    /// </summary>
    [Fact]
    public void PickUp_TheKeyUnlocksTheDoorButtonAndTheCardsCountUp()
    {
        Start(Save(isGame: 1));
        Begin(1);
        Walk("RightUI", 1.5f);
        Do("click " + Ops + "Feed", "wait 0.5");
        Assert.True(Get<Button>("CombatImg/OperationUI/Key").interactable);
        Assert.Equal("恭喜您获取出口钥匙~", Text("Hint"));
        Assert.Null(GameObject.Find("GameKey"));
        Walk("RightUI", 1.5f);
        Do("click " + Ops + "Feed");
        Assert.Equal("3", Text("CombatImg/OperationUI/SpeedUp/Count"));
        Walk("RightUI", 1.5f);
        Do("click " + Ops + "Feed");
        Assert.Equal(new[] { "3", "3" }, new[] { Text("CombatImg/OperationUI/SpeedUp/Count"), Text("CombatImg/OperationUI/Physics/Count") });
        Assert.Equal(3, Saved().PhysicsCount);
    }

    /// <summary>
    /// The key only works at the exit. Using it at the key spot gives a hint, 1.5 units further on
    /// nothing happens, and a further 3 units on it opens VictoryUI and requests a reward ad.
    /// </summary>
    [Fact]
    public void Exit_OpensOnlyAtTheDoorThenTheVictoryPanelAndTheRewardAd()
    {
        Start(Save(isGame: 1));
        Begin(1);
        Walk("RightUI", 1.5f);
        Do("click " + Ops + "Feed", "wait 0.5", "click " + Ops + "Key");
        Assert.Equal("亲，此处不是出口哦~", Text("Hint"));
        Walk("RightUI", 1.5f);
        Do("click " + Ops + "Key", "wait 3");
        Assert.False(Shown("VictoryUI"));
        // Console output is redirected around the winning use of the key and restored before the
        // assertions, so only that stretch of output is searched.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Walk("RightUI", 3);
        Do("click " + Ops + "Key", "wait 3");
        Console.SetOut(console);
        Assert.True(Shown("VictoryUI"));
        Assert.False(Shown("CombatImg"));
        Assert.Contains("[ad] reward ad requested", printed.ToString());
    }

    /// <summary>
    /// Each win pays 2 coins (100, then 102, then 104) and raises the saved level by one. LoadMain
    /// goes back to the menu with the next page unlocked, and NextTime replaces Map_2 with Map_3.
    /// </summary>
    [Fact]
    public void Victory_PaysUnlocksTheNextLevelAndGoesHomeOrOn()
    {
        Start(Save(isGame: 1));
        Begin(1);
        Win();
        Do("click Canvas/VictoryUI/LoadMain");
        Assert.True(Shown("MainBg"));
        Assert.Equal("102", Text("MainBg/ShopUI/Money/MonetCount"));
        Assert.False(Scene.Find("Level/Level_1/_2/Lock").activeSelf);
        Assert.Equal(2, Saved().LevelIndex);

        Begin(2);
        Win();
        Do("click Canvas/VictoryUI/NextTime", "wait 3");
        Assert.Equal(new[] { 104, 3 }, new[] { Saved().MoneyCount, Saved().LevelIndex });
        Assert.NotNull(GameObject.Find("Map_3(Clone)"));
        Assert.Null(GameObject.Find("Map_2(Clone)"));
        Assert.True(Shown("CombatImg"));
    }

    /// <summary>
    /// 246 seconds is more than the 240-second countdown, so the run is lost on time. Retry reloads
    /// Map_1 and shows combat again.
    /// </summary>
    [Fact]
    public void Lose_ByTheCountdownOrThePitThenHomeOrRetry()
    {
        Start(Save(isGame: 1));
        Begin(1);
        Do("wait 246");
        Assert.True(Shown("LosingUI"));
        Do("click Canvas/LosingUI/NextTime", "wait 3");
        Assert.False(Shown("LosingUI"));
        Assert.True(Shown("CombatImg"));
        Assert.NotNull(GameObject.Find("Map_1(Clone)"));

        // Running for 6.5 seconds takes the player off the map's end into the pit. LoadMain then
        // removes the map and shows the menu.
        Do("keydown M");
        Walk("RightUI", 6.5f);
        Do("wait 3");
        Assert.True(Shown("LosingUI"));
        Do("click Canvas/LosingUI/LoadMain");
        Assert.True(Shown("MainBg"));
        Assert.Null(GameObject.Find("Map_1(Clone)"));
    }

    /// <summary>
    /// The countdown reads 238 after 2.1 seconds and stays at 238 for 3 paused seconds. It drops to
    /// 237 only after NoGame resumes it.
    /// </summary>
    [Fact]
    public void Pause_StopsTheCountdownUntilResumed()
    {
        Start(Save(isGame: 1));
        Begin(1);
        Do("wait 2.1", "click " + Ops + "StartGame", "wait 3");
        Assert.True(Shown("GameShade"));
        Assert.Equal("238", Text("CombatImg/OperationUI/TimerImg/Text"));
        Do("click " + Ops + "NoGame", "wait 1.1");
        Assert.False(Shown("GameShade"));
        Assert.False(Shown("NoGame"));
        Assert.Equal("237", Text("CombatImg/OperationUI/TimerImg/Text"));

        // With the default save the intro is still running, so pausing and resuming over 2.1
        // seconds leaves the timer where it was.
        Start(Save());
        Begin(1);
        string before = Text("CombatImg/OperationUI/TimerImg/Text");
        Do("click " + Ops + "StartGame", "click " + Ops + "NoGame", "wait 2.1");
        Assert.Equal(before, Text("CombatImg/OperationUI/TimerImg/Text"));
    }

    /// <summary>
    /// Using a skill takes one card and locks the button under a full cooldown fill. Speed lasts
    /// long enough that 1 second of walking reaches about 3.5 instead of 2. The button unlocks
    /// again before 3.1 seconds have passed.
    /// </summary>
    [Fact]
    public void Skills_UseCardsWithAFullCooldownEachTimeAndLockAtNoneUntilCardsComeBack()
    {
        Start(Save(isGame: 1, speed: 3, shield: 1));
        Begin(1);
        Do("click " + Ops + "SpeedUp");
        Assert.Equal("2", Text("CombatImg/OperationUI/SpeedUp/Count"));
        Assert.False(Get<Button>("CombatImg/OperationUI/SpeedUp").interactable);
        Assert.InRange(Get<Image>("CombatImg/OperationUI/SpeedUp/Cooling").fillAmount, 0.99f, 1);
        Walk("RightUI", 1);
        Assert.InRange(Where("Player1").x, 3.4f, 3.7f);
        Do("wait 3.1");
        Assert.True(Get<Button>("CombatImg/OperationUI/SpeedUp").interactable);
        Do("click " + Ops + "SpeedUp");
        Assert.InRange(Get<Image>("CombatImg/OperationUI/SpeedUp/Cooling").fillAmount, 0.99f, 1);
        // After the third speed card and the only shield card are used, both counts are 0 and both
        // buttons stay locked even after their cooldown has run out.
        Do("wait 4.1", "click " + Ops + "SpeedUp", "click " + Ops + "Physics", "wait 4.1");
        Assert.Equal(new[] { "0", "0" }, new[] { Text("CombatImg/OperationUI/SpeedUp/Count"), Text("CombatImg/OperationUI/Physics/Count") });
        Assert.False(Get<Button>("CombatImg/OperationUI/SpeedUp").interactable);
        Assert.False(Get<Button>("CombatImg/OperationUI/Physics").interactable);

        // Walking 1.2 and then 1.5 units reaches the two card pickups. Getting a card back unlocks
        // each button, and the shield cooling fill is cleared to 0.
        Walk("RightUI", 1.2f);
        Do("click " + Ops + "Feed");
        Walk("RightUI", 1.5f);
        Do("click " + Ops + "Feed");
        Assert.True(Get<Button>("CombatImg/OperationUI/SpeedUp").interactable);
        Assert.True(Get<Button>("CombatImg/OperationUI/Physics").interactable);
        Assert.Equal(0, Get<Image>("CombatImg/OperationUI/Physics/Cooling").fillAmount);
    }

    [Fact]
    public void Lifts_ShuttleBetweenTheirStopsInEveryMapThatHasThem()
    {
        // Each map may use any of these lift paths, and the paths a map lacks are filtered out. A
        // lift counts as moving only if, after 1 second, its position matches none of the starting
        // positions.
        string[] lifts = { "Lift", "Lift_1", "LiftList/Lift", "LiftList/Lift_1", "LiftList/Lift_2", "LiftList/Lift_3" };
        foreach (int level in new[] { 12, 11, 9, 6, 5, 4, 3, 2, 1 })
        {
            // Saving level 12 unlocks every listed map. The list ends with level 1, so Map_1 is
            // still loaded for the sampling loop below.
            Start(Save(level: 12, isGame: 1));
            Begin(level);
            Transform map = GameObject.Find("Map_" + level + "(Clone)").transform;
            Transform[] found = Array.FindAll(Array.ConvertAll(lifts, map.Find), lift => lift != null);
            Vector3[] before = Array.ConvertAll(found, lift => lift.localPosition);
            Do("wait 1");
            Assert.NotEmpty(found);
            Assert.DoesNotContain(found, lift => Array.IndexOf(before, lift.localPosition) >= 0);
        }
        // 1800 steps of 0.0167 seconds cover about 30 seconds. The lowest point is only taken
        // after step 600, so the lift's starting height is left out, and the lift must stop at
        // exactly 1.5 and 10.
        float low = 10, high = 0;
        for (int frame = 0; frame < 1800; frame++)
        {
            Do("wait 0.0167");
            float y = GameObject.Find("Map_1(Clone)").transform.Find("Lift").localPosition.y;
            low = frame > 600 ? Math.Min(low, y) : low;
            high = Math.Max(high, y);
        }
        Assert.Equal(new[] { 1.5f, 10 }, new[] { low, high });
    }

    /// <summary>
    /// Starting the game requests only the full-screen ad. Losing in the pit then requests the
    /// reward ad and prints its toast.
    /// </summary>
    [Fact]
    public void Ads_AFullScreenAdAtTheStartAndARewardAdWhenALevelEnds()
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Start(Save(isGame: 1));
        Assert.Contains("[ad] full-screen ad requested", printed.ToString());
        Assert.DoesNotContain("[ad] reward ad requested", printed.ToString());
        Begin(1);
        Do("keydown M");
        Walk("RightUI", 6.5f);
        Do("wait 3");
        Console.SetOut(console);
        Assert.Contains("[ad] reward ad requested", printed.ToString());
        Assert.Contains("[toast] 点击激励视频广告", printed.ToString());
    }
}
