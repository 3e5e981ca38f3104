// Stand-in for the game's part: the start. It takes the game's variables as name=value arguments, has
// RMScript.Main() lay the quest out on the engine stand-in, and prints what the script asked for.
using System;
using System.Linq;

public static class Program
{
    public static void Main(string[] args)
    {
        RandomMap.Variables = args.Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a[1]);
        new RMScript().Main();

        MapRecord r = RandomMap.Record;
        Console.WriteLine("status: " + r.Status);
        Console.WriteLine("terrain: " + r.Terrain + ", skip beautify: " + r.SkipBeautify);
        for (int i = 0; i < r.Objects.Count; i++)
        {
            Unit u = r.Objects[i];
            Console.WriteLine($"object {i}: {u.Name} of player {u.Player} at {RandomMap.GetTriggerLocationString(u.X, u.Z)} in class {u.Class}");
        }

        for (int i = 0; i < r.Armies.Count; i++)
        {
            Army a = r.Armies[i];
            Console.WriteLine($"army {i}: {a.Name} of player {a.Player}, units [{string.Join(", ", a.Units)}]");
        }

        for (int i = 0; i < r.Triggers.Count; i++)
        {
            Trigger t = r.Triggers[i];
            Console.WriteLine($"trigger {i}: {t.Name} active={t.Active} runImmediately={t.RunImmediately} loop={t.Loop} priority={t.Priority} flags={t.Flag6},{t.Flag7}");
            t.Conditions.ForEach(c => Console.WriteLine("    if " + c));
            t.Effects.ForEach(e => Console.WriteLine("    do " + e));
        }
    }
}
