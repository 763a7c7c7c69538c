using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    #region Variable Declarations
    // Terrain Textures
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    /// <summary>
    /// Keyed by region type, so each region holds one animal collective; Dictionary.Add throws on a
    /// repeated key.
    /// </summary>
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

    // Classes
    private Class playerGroupingClass = new Class("player Grouping");

    // Strings
    private string m_PopupTextResourceBonus = "{61954}"; //This decision enables gathering units to automatically make more efficient gathering decisions.
    private string m_DefaultTerrain = "Greek Coast";
    private string m_MapSize = "Standard";
    private string m_MapType = "water";

    // Ints
    private int m_PlayerTiles = 46200;
    private int m_PlayerTilesS = 32400;
    private int m_PlayerTilesL = 60000;

    //Map size multiplier
    private int m_MapSizeMultiplier = 2;
    private int m_MapSizeMultiplierS = 1;
    private int m_MapSizeMultiplierL = 4;

    /// <summary>
    /// Both trigger counters start at 1001, the same base as the tier tracking index.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;

    // Tech specific
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight entries, in the same order as the eight rows of each age table below, so a tech added
    /// or removed here must change all four together.
    /// </summary>
    private int[] m_TechData_Start = new int[] {
        74, //Town Watch
        113, //Wheelbarrow
        780, //Loom
        833, //Sharpened Sticks
        1916, //Elite Skirmisher
        1420, //Logistica
        1576, //Supplies
        2364 //Feitoria
        };

    // Normal tech for age of tech
    private int[,] m_TechData_Age = new int[,] {
        //town watch, town watch line, enables fortress (dummy)
        {0, 1, 2},
        //Wheelbarrow, Wheelbarrow line, enables monastery (dummy)
        {110, 111, 112},
        //Loom, Loom Line, unused
        {773, 774, 775},
        //Sharpened sticks weapon techs, Stone mining, logistica dependency (dummy)
        {830, 831, 832},
        //Elite skirmishers, husbandry, enables castle
        {1917, 1918, 1919},
        //logistica (dummy to enable logistica outside loop)
        {1483, 1418, 1419},
        //supplies (dummy to enable supplies bonus and package outside loop)
        {1573, 1574, 1575},
        //Feitoria (dummy), Caravel, unused
        {2365, 2366, 2367},
        };

    // Champion / ES for age of tech
    private int[,] m_TechData_ChampionAge = new int[,] {
        //town watch, Guard Tower, feudal age line
        {0, 1498, 1179},
        //Wheelbarrow, Wheelbarrow line, castle age line
        {110, 111, 112},
        //Battle Axe, Pikeman, imperial age line
        {1777, 1499, 1181},
        //Premium Chariot, Recurve Bow, imperial age line
        {1757, 1500, 1180},
        //Elite Skirmishers, upgraded to Husbandry
        {1917, 1992, 1993},
        //logistica
        {1483, 1501, 1505},
        //supplies
        {1744, 1646, 1648},
        //Feitoria (dummy), Elite Caravel
        {2365, 2467, 2468},
        };

    // Dummy tech for age of tech
    private int[,] m_TechData_DummyAge = new int[,] {
        {-1, -1, -1},
        {442, 443, 444},
        {-1, -1, -1},
        {-1, -1, -1},
        {-1, -1, -1},
        {1484, -1, -1},
        {-1, -1, -1},
        {-1, -1, -1},
        };

    // Player tier tracking
    private int _gtCurrentTrackingIndex = 1001;
    /// <summary>
    /// With five levels per tier, integer division puts the starting level 20 at 20 / 5 = 4 and the
    /// cap 40 at 8.
    /// </summary>
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    /// <summary>
    /// Hit points, melee and ranged damage each hold five values in step with each other, so keep
    /// the three arrays the same length.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[] { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    #endregion
}
