// Stand-in for the game's engine: the map types the scripts use. Constraints are kept, not solved: an object
// goes where it is asked, at a location or at an area's centre.
using System.Collections.Generic;
using System.Linq;

public class Class
{
    public string Name;

    public Class(string name)
    {
        Name = name;
    }
}

public class Area
{
    public string Name;
    public float X;
    public float Z;
}

public abstract class Constraint
{
    public string Name;

    protected Constraint(string name)
    {
        Name = name;
    }
}

public class EdgeDistanceConstraint : Constraint
{
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name)
    {
    }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class cls, float distance) : base(name)
    {
    }
}

public class ObjectDef
{
    public int mID;
    public List<Constraint> Constraints = new List<Constraint>();
    private readonly List<int> placed = new List<int>();
    private readonly List<(string unit, int count)> items = new List<(string unit, int count)>();
    private Class cls;

    public ObjectDef(string name)
    {
        mID = RandomMap.Record.ObjectDefs.Count;
        RandomMap.Record.ObjectDefs.Add(this);
    }

    public void AddItem(string unit, int count, float clusterDistance) => items.Add((unit, count));
    public void AddToClass(Class c) => cls = c;
    public void AddConstraint(Constraint c) => Constraints.Add(c);

    // Distances are not solved.
    public void SetMinDistance(float distance)
    {
    }

    public void SetMaxDistance(float distance)
    {
    }

    public void PlaceAtLoc(int player, float xFraction, float zFraction, int count)
    {
        Place(player, RandomMap.XFractionToMeters(xFraction), RandomMap.ZFractionToMeters(zFraction), count);
    }

    public void PlaceInArea(int player, Area area, int count)
    {
        Place(player, area.X, area.Z, count);
    }

    private void Place(int player, float x, float z, int count)
    {
        foreach ((string unit, int n) in items)
        {
            for (int k = 0; k < n * count; k++)
            {
                placed.Add(RandomMap.Place(unit, player, x, z, cls));
            }
        }
    }

    // The units this definition placed for the player, in the order placed.
    internal IEnumerable<int> PlacedOf(int player) => placed.Where(unit => RandomMap.Record.Objects[unit].Player == player);

    public int GetUnitPlacedOfPlayer(int player) => PlacedOf(player).DefaultIfEmpty(-1).First();
}

public class TerrainData
{
}

public class AnimalCollective
{
}

public enum TerrainPickerRegionType
{
}
