using System.IO;
using System.Linq;
using Xunit;

// Each test starts the quest as the start does, and reads the engine stand-in's fresh record.
public class RMScriptTests
{
    // A map 500 m by 400 m, so that x and z differ, with Player1 away from its centre.
    private static readonly string ScenarioFile = WriteScenario(
        "size 500 400\narea Player1 100 50\nobject Objective_Gaesatae 2 300 200\nobject Ce_Inf_Spearman 3 310 220\n");

    private static string WriteScenario(string text)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, text);
        return file;
    }

    private static MapRecord Start(params string[] args)
    {
        // Program.Main also replaces RandomMap.Variables with these arguments, so no variable
        // carries over from an earlier test.
        Program.Main(args);
        return RandomMap.Record;
    }

    /// <summary>
    /// Single throws if no trigger or more than one has this name, so a missing or duplicated name
    /// fails the test.
    /// </summary>
    private static Trigger Find(MapRecord r, string name) => r.Triggers.Single(t => t.Name == name);

    [Fact]
    public void GeneratesTheQuestMap()
    {
        MapRecord r = Start("scenarioFile=" + ScenarioFile);

        Assert.Equal("Done.", r.Status);
        Assert.Equal("Celtic Alps", r.Terrain);
        Assert.True(r.SkipBeautify);
        // Only the two scenario objects may be placed, in file order, at their scenario
        // coordinates, with the questTargets class.
        Assert.Equal(new[] { "Objective_Gaesatae 2 300 200 questTargets", "Ce_Inf_Spearman 3 310 220 questTargets" },
            r.Objects.Select(o => $"{o.Name} {o.Player} {o.X} {o.Z} {o.Class}"));
        // tier 1, unit DPS 8, objective 1, factory switches 3, camps 14 x (move, spawn) and 9 start triggers
        Assert.Equal(50, r.Triggers.Count);
    }

    [Fact]
    public void RefusesAMissingScenario()
    {
        // Without a scenarioFile argument the run must stop with this status and leave terrain,
        // areas, objects and triggers untouched.
        MapRecord r = Start();

        Assert.Equal("Failed to load. Invalid scenarioFile.", r.Status);
        Assert.Null(r.Terrain);
        Assert.Empty(r.Areas);
        Assert.Empty(r.Objects);
        Assert.Empty(r.Triggers);
    }

    [Fact]
    public void FlagsTheGaesataeObjectiveWhenKilled()
    {
        Trigger t = Find(Start("scenarioFile=" + ScenarioFile), "FLAG_OBJECTIVE_GAE_KILLED");

        Assert.True(t.Active);
        Assert.Equal(4, t.Priority);
        Assert.Equal(new[] { "PlayerUnitCount(2, Objective_Gaesatae, ==, 0)" }, t.Conditions);
        Assert.Equal(new[] { "QuestVarSet(OBJECTIVE_GAE_KILLED, 1)" }, t.Effects);
    }

    [Fact]
    public void SwitchesTheStablesOffOnAndOff()
    {
        // Where keeps the record's order, so s is in creation order, and the names' trailing
        // numbers rise from 1001 to 1003.
        Trigger[] s = Start("scenarioFile=" + ScenarioFile).Triggers.Where(t => t.Name.StartsWith("CUSTOM_QV_")).ToArray();

        Assert.Equal(new[] { "CUSTOM_QV_DISABLE_Stables_3_ISDEAD_1001", "CUSTOM_QV_ENABLE_Stables_3_ISDEAD_1002", "CUSTOM_QV_DISABLE_Stables_3_ISDEAD_1003" },
            s.Select(t => t.Name));
        Assert.True(s[0].RunImmediately);
        Assert.Equal(new[] { "QuestVarCheck(Stables_3_ISDEAD, ==, 0)" }, s[0].Conditions);
        Assert.Equal(new[] { "QuestVarSet(Stables_3_ISDEAD, 2)" }, s[0].Effects);
        // The second switch waits for a one-second timer and restores 0 only while the first has
        // left the value at 2.
        Assert.False(s[1].RunImmediately);
        Assert.Equal(new[] { "Timer(1)", "QuestVarCheck(Stables_3_ISDEAD, ==, 2)" }, s[1].Conditions);
        Assert.Equal(new[] { "QuestVarSet(Stables_3_ISDEAD, 0)" }, s[1].Effects);
    }

    [Fact]
    public void CampsSpawnTowardsThePlayer()
    {
        MapRecord r = Start("scenarioFile=" + ScenarioFile);

        // Barracks_1a: player 2's spearmen at once, every 9 s, keeping 5
        Trigger spawn = Find(r, "UtilsCA_CAMPL_1001_TRIGGER_SPAWN");
        Trigger move = Find(r, "UtilsCA_CAMPL_1001_TRIGGER_MOVE");
        // FindIndex gives -1 if no army has this name, and that -1 would then appear in the
        // expected effect strings.
        int army = r.Armies.FindIndex(a => a.Name == "UtilsCA_CAMPL_1001_ARMY_DEPLOY");
        Assert.True(spawn.Active && spawn.Loop);
        Assert.Equal(new[] { "Timer(9)", "PlayerUnitCount(2, Ce_Inf_Spearman, <, 5)", "QuestVarCheck(Barracks_1a_ISDEAD, ==, 0)", "PlayerPopulation(2, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)" },
            spawn.Conditions);
        Assert.Equal(new[] { $"ArmyDeploy(2, {army}, Ce_Inf_Spearman, 275,305, 1, true)", $"FireEvent({r.Triggers.IndexOf(move)})" }, spawn.Effects);
        // The army moves to 100,50, the Player1 area's centre in the scenario.
        Assert.Equal(new[] { $"ArmyMove(2, {army}, 100,50, true, -1)" }, move.Effects);
        // A camp with no start delay gets no START trigger, while the delayed camp below starts
        // inactive and is fired by a START trigger with a 240 s timer.
        Assert.DoesNotContain(r.Triggers, t => t.Name == "UtilsCA_CAMPL_1001_TRIGGER_START");

        // Range_1a: player 2's slingers after 240 s, every 12 s, keeping 3
        Trigger delayed = Find(r, "UtilsCA_CAMPL_1005_TRIGGER_SPAWN");
        Trigger start = Find(r, "UtilsCA_CAMPL_1005_TRIGGER_START");
        Assert.False(delayed.Active);
        Assert.Equal(new[] { "Timer(12)", "PlayerUnitCount(2, Ce_Arc_Slinger, <, 3)", "QuestVarCheck(Range_1a_ISDEAD, ==, 0)", "PlayerPopulation(2, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)" },
            delayed.Conditions);
        Assert.True(start.Active);
        Assert.Equal(new[] { "Timer(240)" }, start.Conditions);
        Assert.Equal(new[] { $"FireEvent({r.Triggers.IndexOf(delayed)})" }, start.Effects);
    }

    [Fact]
    public void WeakensTheBarracksUnits()
    {
        Trigger[] dps = Start("scenarioFile=" + ScenarioFile).Triggers.Where(t => t.Name.StartsWith("UtilsCT_")).ToArray();

        Assert.All(dps, t => Assert.True(t.RunImmediately));
        string[] units = { "Ce_Inf_Spearman, Melee", "Ce_Inf_LongSwordsman, Melee", "Ce_Cav_Horseman, Melee", "Ce_Arc_Slinger, Ranged" };
        // The expected order is player 2 then player 3, each with the same four units. Every
        // trigger carries one effect, so flattening them keeps that order.
        Assert.Equal(new[] { 2, 3 }.SelectMany(p => units.Select(u => $"ModifyUnitDPS({p}, {u}, -0.2, -0.2, -0.2, -0.2)")),
            dps.SelectMany(t => t.Effects));
    }

    [Theory]
    [InlineData("playerLevel=31", "2", "225, 0.27, 0.27")]
    [InlineData("playerLevel=55", "4", "700, 0.7, 0.7")]
    [InlineData("playerLevel=10", "0", "150, 0.18, 0.15")]
    [InlineData(null, "0", "150, 0.18, 0.15")]
    public void SetsThePlayerTier(string level, string tier, string nugget)
    {
        string[] args = level == null ? new[] { "scenarioFile=" + ScenarioFile } : new[] { "scenarioFile=" + ScenarioFile, level };
        // Single also checks that exactly one UtilsGT_ trigger exists, so Init ran once.
        Trigger tiers = Start(args).Triggers.Single(t => t.Name.StartsWith("UtilsGT_"));

        Assert.True(tiers.RunImmediately);
        Assert.Equal(new[] { $"QuestVarSet(GT_PlayerTier, {tier})", $"SetNuggetStats({nugget})" }, tiers.Effects);
    }
}
