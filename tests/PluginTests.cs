/*
 * xUnit tests that run the plugin against the stubs. The static constructor writes a config file
 * holding only Monster Scaling and then calls Awake once, so every test shares the same hooks and
 * static config entries. Each test then calls a stub method, whose hook changes the credit before
 * or after the plain body runs. The tests also share Run.instance and Console output, and the
 * player scaling test changes static settings that the other tests read.
 */
using System;
using System.IO;
using GalveBex;
using RoR2;
using Xunit;
using static GalveBex.MultitudesNoPriceScale;

public class PluginTests
{
    static PluginTests()
    {
        // The file name matches the path the stub config builds from the plugin GUID. It must
        // exist before Awake so that Bind reads 1.5 and appends the other keys with their
        // defaults.
        File.WriteAllText("com.Torvifen.MultitudesNoPriceScale.cfg", "[Normal Scaling Settings]\nMonster Scaling = 1.5\n");
        new MultitudesNoPriceScale().Awake();
    }

    [Fact]
    public void EditedSettingIsUsedAndAbsentOnesWritten()
    {
        string text = File.ReadAllText("com.Torvifen.MultitudesNoPriceScale.cfg");
        Assert.Equal(1.5f, ConfigMonsterScaling.Value);
        Assert.Contains("Interactable Scaling = 4", text);
        Assert.Contains("Player Scaling = False", text);
    }

    [Fact]
    public void SceneInteractableCreditIsMultipliedAndLogged()
    {
        var log = new StringWriter();
        // The stub logger writes through Console.WriteLine, so swapping the writer captures the
        // log. The old writer is not restored.
        Console.SetOut(log);
        var scene = new SceneDirector { interactableCredit = 100 };
        scene.PopulateScene();
        // 100 times the default Interactable Scaling of 4 gives 400.
        Assert.Equal(400, scene.interactableCredit);
        Assert.Contains("Interactable count increased by 4", log.ToString());
    }

    [Fact]
    public void MapSpawnAndCombatShrineCreditsAreMultiplied()
    {
        var director = new CombatDirector { monsterCredit = 100f };
        director.SpendAllCreditsOnMapSpawns();
        director.CombatShrineActivation(null, 100f, null);
        // Map spawns turn 100 into 150 at a scaling of 1.5, and the shrine adds 100 × 1.5 = 150,
        // giving 300.
        Assert.Equal(300f, director.monsterCredit);
    }

    [Fact]
    public void DirectorTicksCarryTheFractionOver()
    {
        var director = new CombatDirector();
        // Each plain tick adds one through the stub body, so four plain ticks alone would give 4.
        for (int i = 0; i < 4; i++)
            director.FixedUpdate();
        // the third tick carries over more than one: one more update
        Assert.Equal(5f, director.monsterCredit);
    }

    [Fact]
    public void PlayerScalingUsesPlayersAndEachPlayerFactor()
    {
        Run.instance = new Run { participatingPlayerCount = 3 };
        ConfigPlayerScaling.Value = true;
        ConfigPlayerMonsterScaling.Value = 2f;
        var scene = new SceneDirector { interactableCredit = 10 };
        var director = new CombatDirector { monsterCredit = 10f };
        scene.PopulateScene();
        director.SpendAllCreditsOnMapSpawns();
        // The settings are reset before the asserts so that a failing assert can't leave player
        // scaling on for other tests.
        ConfigPlayerScaling.Value = false;
        ConfigPlayerMonsterScaling.Value = 1f;
        // 10 × 4 interactable scaling × 3 players gives 120, and 10 × 1.5 × 3 players × 2 gives
        // 90.
        Assert.Equal(120, scene.interactableCredit);
        Assert.Equal(90f, director.monsterCredit);
    }
}
