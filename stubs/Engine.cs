// Stand-in for the game engine's map-script API, which is not part of this project.
// It paints no terrain and solves no placement: it records, in order, what the script asks of it
// (status steps, info lines, areas built, object groups placed, trigger effects with their
// parameters) and does for real only the sums that the script's lines depend on.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public abstract class RandomMap
{
    // The map being generated: areas and object groups record into it.
    public static RandomMap Current;
    // The one generator behind RandInt and RandFloat; the host seeds it.
    public static System.Random Generator = new System.Random();

    // The host's setup: the settings by name, slot 0 (nature) and the player slots, the human slots.
    public Dictionary<string, string> Settings = new Dictionary<string, string>();
    public int cNumberPlayers = 1;
    public HashSet<int> HumanPlayers = new HashSet<int>();

    // What the script asked for, in order: StatusStep, info string, Area, Placement or TriggerEffect.
    public List<object> Record = new List<object>();

    private int m_Width;
    private int m_Height;
    private TriggerEffect m_LastEffect;

    protected RandomMap()
    {
        Current = this;
    }

    public abstract void Main();

    public void SetStatusText(string text, float progress) { Record.Add(new StatusStep(text, progress)); }
    public void Info(string line) { Record.Add(line); }
    public string VariableGet(string name, string defaultValue) { return Settings.TryGetValue(name, out string value) ? value : defaultValue; }
    public bool IsPlayerHuman(int player) { return HumanPlayers.Contains(player); }

    public void SetMapSize(int width, int height) { m_Width = width; m_Height = height; }
    public static float AreaTilesToFraction(int tiles) { return (float)tiles / (Current.m_Width * Current.m_Height); }
    public float XFractionToMeters(float fraction) { return fraction * m_Width; }

    // Both ends can be drawn.
    public static int RandInt(int min, int max) { return Generator.Next(min, max + 1); }
    public static float RandFloat(float min, float max) { return min + (float)Generator.NextDouble() * (max - min); }

    public Area FindArea(string name) { return Record.OfType<Area>().LastOrDefault(area => area.Name == name); }

    // Terrain, player placement and quest targets shape what the engine paints, which this stand-in doesn't.
    public void InitializeAsWater(string waterType, float height, int heightBlend) { }
    public void SetMapType(string mapType) { }
    public void SetPlacementTeam(int team) { }
    public void SetPlacementSection(float from, float to) { }
    public void PlacePlayersCircular(float radiusX, float radiusZ, float angle) { }
    public void SetQuestTargetPlaceAtCenter(string areaName, bool atCenter) { }
    public void AddQuestTargetConstraint(string areaName, Constraint constraint) { }
    public void PlaceExternalObjects(Class targetClass, int player) { }

    // Each parameter goes to the effect added last; the script always passes false as the flag.
    public void AddTriggerEffect(string name)
    {
        m_LastEffect = new TriggerEffect { Name = name };
        Record.Add(m_LastEffect);
    }
    public void SetTriggerEffectParam(string name, string value, bool flag) { m_LastEffect.Params.Add(name + "=" + value); }
    public void SetTriggerEffectParamInt(string name, int value, bool flag) { SetTriggerEffectParam(name, value.ToString(), flag); }
    public void SetTriggerEffectParamFloat(string name, float value, bool flag) { SetTriggerEffectParam(name, value.ToString(CultureInfo.InvariantCulture), flag); }
    public void SetTriggerEffectParamArmy(string name, int player, int army, bool flag) { SetTriggerEffectParam(name, player + "," + army, flag); }
    public void SetTriggerEffectParamUnit(string name, int unit, bool flag) { SetTriggerEffectParamInt(name, unit, flag); }
}

public record StatusStep(string Text, float Progress)
{
    public override string ToString() { return ("status " + Progress.ToString("0.00", CultureInfo.InvariantCulture) + " " + Text).TrimEnd(); }
}

public class TriggerEffect
{
    public string Name;
    public List<string> Params = new List<string>();

    public override string ToString() { return "effect " + Name + ": " + string.Join(", ", Params); }
}

public class Area
{
    public string Name;
    public Area Parent;
    public int Player;
    public float MinSize, MaxSize, X, Z;
    public List<Class> Classes = new List<Class>();
    public List<Constraint> Constraints = new List<Constraint>();

    public Area(string name) { Name = name; }

    public Area CreateChildArea(string name) { return new Area(name) { Parent = this }; }
    public bool Build()
    {
        RandomMap.Current.Record.Add(this);
        return true;
    }

    public void SetAsPlayersArea(int player) { Player = player; }
    public void SetSize(float min, float max) { MinSize = min; MaxSize = max; }
    public void SetLocation(float x, float z) { X = x; Z = z; }
    public void AddToClass(Class areaClass) { Classes.Add(areaClass); }
    public void AddConstraint(Constraint constraint) { Constraints.Add(constraint); }

    // Height, blobs, terrain and forest shape what the engine paints, which this stand-in doesn't.
    public void SetToPlayerLoc(int player) { }
    public void SetQuest(bool quest) { }
    public void SetWarnFailure(bool warn) { }
    public void SetMix(string mix) { }
    public void SetBaseHeight(float height) { }
    public void SetHeightBlend(int blend) { }
    public void SetMinBlobs(int count) { }
    public void SetMaxBlobs(int count) { }
    public void SetMinBlobDistance(float distance) { }
    public void SetMaxBlobDistance(float distance) { }
    public void SetSmoothDistance(int distance) { }
    public void SetCoherence(float coherence) { }
    public void AddInfluenceSegment(float x1, float z1, float x2, float z2) { }
    public void SetObeyWorldCircleConstraint(bool obey) { }
    public void SetForestType(string forestType) { }
    public void SetForestDensity(float density) { }
    public void SetForestClumpiness(float clumpiness) { }
    public void SetForestUnderbrush(float underbrush) { }
    public void SetElevationType(ElevationType type) { }
    public void SetElevationEdgeFalloffDist(float distance) { }
    public void SetElevationRelative(bool relative) { }

    public override string ToString()
    {
        return "area " + Name + (Parent == null ? "" : " in " + Parent.Name) + (Player == 0 ? "" : " for player " + Player)
            + ": size " + MinSize.ToString("0.####", CultureInfo.InvariantCulture) + "-" + MaxSize.ToString("0.####", CultureInfo.InvariantCulture)
            + " at " + X.ToString(CultureInfo.InvariantCulture) + "," + Z.ToString(CultureInfo.InvariantCulture)
            + "; classes [" + string.Join(", ", Classes) + "]; constraints [" + string.Join(", ", Constraints) + "]";
    }
}

public class ObjectDef
{
    public string Name;
    public List<string> Items = new List<string>();

    public ObjectDef(string name) { Name = name; }

    public void AddItem(string type, int count, float clusterDistance) { Items.Add(type + " x" + count); }
    public void PlaceAtLoc(int player, float x, float z, int count) { Place(player, null, count); }
    public void PlaceInArea(int player, Area area, int count) { Place(player, area, count); }

    // Distances and constraints steer the engine's placement, which this stand-in doesn't solve.
    public void SetMinDistance(float distance) { }
    public void SetMaxDistance(float distance) { }
    public void AddConstraint(Constraint constraint) { }

    private void Place(int player, Area area, int count)
    {
        for (int i = 0; i < count; i++)
        {
            RandomMap.Current.Record.Add(new Placement(this, player, area));
        }
    }
}

public record Placement(ObjectDef Def, int Player, Area Area)
{
    public override string ToString()
    {
        return "placed " + Def.Name + " for player " + Player + (Area == null ? "" : " in " + Area.Name) + ": " + string.Join(", ", Def.Items);
    }
}

public class Class
{
    // Every class at once.
    public static readonly Class All = new Class("all");

    public string Name;

    public Class(string name) { Name = name; }

    public override string ToString() { return Name; }
}

public abstract class Constraint
{
    public string Name;

    protected Constraint(string name) { Name = name; }

    public void SetBufferDistance(float distance) { }

    public override string ToString() { return Name; }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class avoidClass, float distance) : base(name) { }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string type, float distance) : base(name) { }
}

public class TerrainDistanceConstraint : Constraint
{
    public TerrainDistanceConstraint(string name, string terrainType, bool matchType, float distance) : base(name) { }
}

public class TerrainMaxDistanceConstraint : Constraint
{
    public TerrainMaxDistanceConstraint(string name, string terrainType, bool matchType, float distance) : base(name) { }
}

public enum ElevationType
{
    ElevTypeRolling
}
