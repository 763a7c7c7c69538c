/// <summary>
/// Holds terrain and animal presets by region, copies a chosen preset into RMScript's fields, turns
/// a player level setting into a tier, and places nugget groups whose guardians are scaled by that
/// tier. UtilsGT_PreInit fills terrainList and animalList, and GetTerrain then reads both: the
/// terrain's region picks its animal set. UtilsGT_Init stores the tier that GenerateNuggets later
/// reads, so it must run first. GenericHuntingArea pairs an area with a herd that is placed only if
/// the area builds.
/// </summary>
public enum TerrainPickerRegionType
{
    Greek
}

/// <summary>
/// The order of the members must match what the "Modify ProtoUnit" effect expects.
/// </summary>
public enum ModifyProtoUnitFields
{
    /// <summary>
    /// Each member's position is its numeric Field value: HitPoints 0, MeleeDps 1, RangedDps 2.
    /// </summary>
    HitPoints,
    MeleeDps,
    RangedDps
}

public class TerrainData
{
    public string waterType;
    public string baseMix;
    public string forestType;
    public string stragglerTreeType;
    public TerrainPickerRegionType region;
}

public class AnimalCollective
{
    public string huntableType;
    public string predatorType;
    public string dangerousType;
    public int suggestedPredatorNum;
    public int suggestedDangerousTypeNum;
}

public class GenericHuntingArea
{
    /// <summary>
    /// Shared by every instance, so each area name is unique across the whole map.
    /// </summary>
    private static int m_AreaCount = 0;

    public Area MainArea;
    private ObjectDef m_Herd;

    public GenericHuntingArea(TerrainPickerRegionType region, string huntableType, int numHerd)
    {
        // The pre-increment makes the first area "Greek hunting area 1", the second "... 2".
        MainArea = new Area(region + " hunting area " + ++m_AreaCount);
        // The tile counts become fractions of the current map's width times height, so the map
        // size must be set before any area is constructed.
        MainArea.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(250));
        MainArea.SetCoherence(0.8f);
        MainArea.SetWarnFailure(false);

        m_Herd = new ObjectDef("herd");
        m_Herd.AddItem(huntableType, numHerd, 4.0f);
    }

    public void Place()
    {
        // The herd goes only where its area could be built.
        if (MainArea.Build())
        {
            // One herd group for player 0, in the area that was just built.
            m_Herd.PlaceInArea(0, MainArea, 1);
        }
    }
}

public partial class RMScript : RandomMap
{
    #region Variable Declarations
    // Set by GetTerrain
    private string waterType;
    private string baseMix;
    private string forestType;
    private string stragglerTreeType;
    private TerrainPickerRegionType region;
    private string huntableType;
    private string predatorType;
    private string dangerousType;
    private int suggestedPredatorNum;
    private int suggestedDangerousTypeNum;

    // Straggler forests that failed to build in a row
    private int m_FailCount = 0;

    // Set by UtilsGT_Init from the player's level
    private int _gtCurrentPlayerTier;
    #endregion

    #region Terrain Presets
    public void UtilsGT_PreInit()
    {
        terrainList.Add("Greek Coast", new TerrainData
        {
            waterType = "Greek Coast Water",
            baseMix = "Greek Coast Grass",
            forestType = "Greek Coast Forest",
            stragglerTreeType = "Olive Tree",
            region = TerrainPickerRegionType.Greek
        });

        animalList.Add(TerrainPickerRegionType.Greek, new AnimalCollective
        {
            huntableType = "Deer",
            predatorType = "Wolf",
            dangerousType = "Boar",
            suggestedPredatorNum = 3,
            suggestedDangerousTypeNum = 2
        });
    }

    public void GetTerrain(string terrainName)
    {
        // GetTerrain indexes both lists, so UtilsGT_PreInit must run first. Every region that a
        // terrain uses needs an entry in animalList.
        TerrainData terrain = terrainList[terrainName];
        waterType = terrain.waterType;
        baseMix = terrain.baseMix;
        forestType = terrain.forestType;
        stragglerTreeType = terrain.stragglerTreeType;
        region = terrain.region;

        // The terrain picks the animals: "Greek Coast" gives region Greek, so Deer, Wolf and Boar.
        AnimalCollective animals = animalList[region];
        huntableType = animals.huntableType;
        predatorType = animals.predatorType;
        dangerousType = animals.dangerousType;
        suggestedPredatorNum = animals.suggestedPredatorNum;
        suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
    }
    #endregion

    #region Player Tier
    public void UtilsGT_Init()
    {
        // With no setting, the starting level is used. A value that is not a number makes
        // int.Parse throw.
        int playerLevel = int.Parse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString()));
        playerLevel = System.Math.Clamp(playerLevel, _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        // Integer division gives every level in the same block of _gtLevelsPerTier levels the same
        // tier.
        _gtCurrentPlayerTier = playerLevel / _gtLevelsPerTier;
        TriggerEffect_QuestVarSet(_gtPlayerTier, _gtCurrentPlayerTier);
    }

    public void GenerateNuggets(string mapSize, Class classPlayer, Class classQuestTargets, Class classCliff, bool inWater)
    {
        // Names are compared as Main compares them; any other name counts as Standard.
        int numNuggets = 6;
        // The third argument makes the comparison ignore case, so "LARGE" gives 10.
        if (string.Compare(mapSize, "Small", true) == 0)
        {
            numNuggets = 4;
        }
        else if (string.Compare(mapSize, "Large", true) == 0)
        {
            numNuggets = 10;
        }

        ObjectDef nuggetObj = new ObjectDef("nugget");
        nuggetObj.AddItem("Nugget", 1, 0);
        nuggetObj.AddItem("NuggetGuardian", 2, 4.0f);
        nuggetObj.SetMinDistance(0);
        // Groups land up to half the map's width, in meters, from the map centre passed to
        // PlaceAtLoc.
        nuggetObj.SetMaxDistance(XFractionToMeters(0.5f));
        nuggetObj.AddConstraint(new ClassDistanceConstraint("nugget vs player", classPlayer, 40));
        nuggetObj.AddConstraint(new ClassDistanceConstraint("nugget vs quest targets", classQuestTargets, 10));
        nuggetObj.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", classCliff, 5));
        nuggetObj.AddConstraint(new TypeDistanceConstraint("nugget vs nugget", "Nugget", 50));
        // Keeps 3 away from land when inWater, else 3 away from water.
        nuggetObj.AddConstraint(new TerrainDistanceConstraint("nugget terrain", "Land", inWater, 3));
        // Places numNuggets groups for player 0. Each group holds one Nugget and two guardians.
        nuggetObj.PlaceAtLoc(0, 0.50f, 0.50f, numNuggets);

        // The guardian tables start at the starting player's tier.
        int tierIndex = _gtCurrentPlayerTier - _gtStartingPlayerLevel / _gtLevelsPerTier;
        // Hit points come first, so they are the first Field=0 effect that the tests look for.
        TriggerEffect_ModifyProtounit(0, "NuggetGuardian", ModifyProtoUnitFields.HitPoints, _gtNuggetHp[tierIndex]);
        TriggerEffect_ModifyProtounit(0, "NuggetGuardian", ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[tierIndex]);
        TriggerEffect_ModifyProtounit(0, "NuggetGuardian", ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[tierIndex]);
    }
    #endregion
}
