// Stand-in for the game's engine: RandomMap, the base of the random-map scripts. It renders nothing and finds
// no paths: it records what the script asks for (terrain, objects, armies, triggers) in Record, for the start
// to print and the tests to read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public abstract class RandomMap
{
    // The game's variables, read by VariableGet; the start hands them over.
    public static Dictionary<string, string> Variables = new Dictionary<string, string>();

    // What the script asked for; each map that the game lays out starts a fresh one.
    public static MapRecord Record = new MapRecord();

    protected RandomMap()
    {
        Record = new MapRecord();
    }

    public abstract void Main();

    public static string VariableGet(string name, string defaultValue)
    {
        return Variables.TryGetValue(name, out string value) ? value : defaultValue;
    }

    public static void SetStatusText(string text, float progress)
    {
        Record.Status = text;
    }

    public static void GetTerrain(string name)
    {
        Record.Terrain = name;
    }

    public static void SetSkipBeautify(bool skip)
    {
        Record.SkipBeautify = skip;
    }

    // Reads a scenario in the stand-in's own plain text format: one entry a line, '#' starts a comment.
    //   size <x> <z>                   the map's size in metres
    //   area <name> <x> <z>            a named area and its centre
    //   object <unit> <owner> <x> <z>  an object that PlaceExternalObjects places
    public static void InitializeFromScenario(string file)
    {
        foreach (string line in File.ReadAllLines(file))
        {
            string[] f = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0)
            {
                continue;
            }

            switch (f[0])
            {
                case "size": Record.SizeX = Number(f[1]); Record.SizeZ = Number(f[2]); break;
                case "area": Record.Areas[f[1]] = new Area { Name = f[1], X = Number(f[2]), Z = Number(f[3]) }; break;
                case "object": Record.ScenarioObjects.Add(new Unit { Name = f[1], Player = int.Parse(f[2]), X = Number(f[3]), Z = Number(f[4]) }); break;
                default: throw new FormatException(file + ": unknown entry: " + line);
            }
        }
    }

    public static void PlaceExternalObjects(Class cls, float distance)
    {
        foreach (Unit u in Record.ScenarioObjects)
        {
            Place(u.Name, u.Player, u.X, u.Z, cls);
        }
    }

    public static Area FindArea(string name)
    {
        return Record.Areas.TryGetValue(name, out Area area) ? area : null;
    }

    internal static int Place(string unit, int player, float x, float z, Class cls)
    {
        Record.Objects.Add(new Unit { Name = unit, Player = player, X = x, Z = z, Class = cls?.Name });
        return Record.Objects.Count - 1;
    }

    public static void GetUnitPosition(int unit, out float x, out float z)
    {
        x = Record.Objects[unit].X;
        z = Record.Objects[unit].Z;
    }

    public static string GetTriggerLocationString(float x, float z)
    {
        return Text(x) + "," + Text(z);
    }

    public static float XFractionToMeters(float fraction) => fraction * Record.SizeX;
    public static float ZFractionToMeters(float fraction) => fraction * Record.SizeZ;
    public static float XMetersToFraction(float meters) => meters / Record.SizeX;
    public static float ZMetersToFraction(float meters) => meters / Record.SizeZ;

    public static int CreateArmy(int player, string name)
    {
        Record.Armies.Add(new Army { Player = player, Name = name });
        return Record.Armies.Count - 1;
    }

    public static void AddUnitsToArmy(int player, int army, int objectDef)
    {
        Record.Armies[army].Units.AddRange(Record.ObjectDefs[objectDef].PlacedOf(player));
    }

    // flag6 and flag7: the seven-argument form's last two booleans, whose meaning the script does not show.
    public static int CreateTrigger(string name, bool active = true, bool runImmediately = false, bool loop = false, int priority = 0, bool flag6 = false, bool flag7 = false)
    {
        Record.Triggers.Add(new Trigger { Name = name, Active = active, RunImmediately = runImmediately, Loop = loop, Priority = priority, Flag6 = flag6, Flag7 = flag7 });
        return Record.Triggers.Count - 1;
    }

    private static Trigger CurrentTrigger => Record.Triggers[Record.Triggers.Count - 1];

    public static void SetTriggerActive(bool active) => CurrentTrigger.Active = active;
    public static void SetTriggerRunImmediately(bool runImmediately) => CurrentTrigger.RunImmediately = runImmediately;
    public static void SetTriggerPriority(int priority) => CurrentTrigger.Priority = priority;

    public static void TriggerCondition_Timer(float seconds) => Condition("Timer", seconds);
    public static void TriggerCondition_ArmyDistanceToPoint(int player, int army, string location, string op, float distance) => Condition("ArmyDistanceToPoint", player, army, location, op, distance);
    public static void TriggerCondition_PlayerUnitCount(int player, string unit, string op, int count) => Condition("PlayerUnitCount", player, unit, op, count);
    public static void TriggerCondition_PlayerPopulation(int player, string op, int count) => Condition("PlayerPopulation", player, op, count);
    public static void TriggerCondition_QuestVarCheck(string questVar, string op, int value) => Condition("QuestVarCheck", questVar, op, value);

    public static void TriggerEffect_ArmyMove(int player, int army, string location, string option, int loopTrigger = -1) => Effect("ArmyMove", player, army, location, option, loopTrigger);
    public static void TriggerEffect_ArmyDeploy(int player, int army, string unit, string location, int count, string autoGather) => Effect("ArmyDeploy", player, army, unit, location, count, autoGather);
    public static void TriggerEffect_FireEvent(int trigger) => Effect("FireEvent", trigger);
    public static void TriggerEffect_QuestVarSet(string questVar, int value) => Effect("QuestVarSet", questVar, value);
    public static void TriggerEffect_ModifyUnitDPS(int player, string unit, string damageType, float rate1, float rate2, float rate3, float rate4) => Effect("ModifyUnitDPS", player, unit, damageType, rate1, rate2, rate3, rate4);
    public static void TriggerEffect_SetNuggetStats(float hitPoints, float meleeDps, float rangedDps) => Effect("SetNuggetStats", hitPoints, meleeDps, rangedDps);

    private static void Condition(string name, params object[] args) => CurrentTrigger.Conditions.Add(Call(name, args));
    private static void Effect(string name, params object[] args) => CurrentTrigger.Effects.Add(Call(name, args));

    private static string Call(string name, object[] args)
    {
        return name + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
    }

    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    internal static string Text(float number) => number.ToString("0.##", CultureInfo.InvariantCulture);
}

public class MapRecord
{
    public string Status;
    public string Terrain;
    public bool SkipBeautify;
    public float SizeX;
    public float SizeZ;
    public Dictionary<string, Area> Areas = new Dictionary<string, Area>();
    public List<Unit> ScenarioObjects = new List<Unit>();
    public List<Unit> Objects = new List<Unit>();
    public List<ObjectDef> ObjectDefs = new List<ObjectDef>();
    public List<Army> Armies = new List<Army>();
    public List<Trigger> Triggers = new List<Trigger>();
}

public class Unit
{
    public string Name;
    public int Player;
    public float X;
    public float Z;
    public string Class;
}

public class Army
{
    public int Player;
    public string Name;
    public List<int> Units = new List<int>();
}

public class Trigger
{
    public string Name;
    public bool Active;
    public bool RunImmediately;
    public bool Loop;
    public int Priority;
    public bool Flag6;
    public bool Flag7;
    public List<string> Conditions = new List<string>();
    public List<string> Effects = new List<string>();
}
