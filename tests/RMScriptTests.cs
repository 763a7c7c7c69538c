/*
 * Runs the map script through MapHost with a fixed seed and checks its record: how many of each
 * object group were placed, the areas for human players, the status progress, the tier and
 * guardian strength, and the parameters that the trigger effect wrappers write.
 */
using System.Linq;
using Xunit;

public class RMScriptTests
{
    private static RMScript Generate(params string[] args)
    {
        // The fixed seed makes random draws repeat between runs. A test that also passed a seed
        // would make ToDictionary throw on the duplicate key.
        return MapHost.Start(args.Append("seed=7").ToArray());
    }

    private static int Count(RMScript map, string objectName)
    {
        // Counts groups, not objects: each Placement record is one placed group.
        return map.Record.OfType<Placement>().Count(placement => placement.Def.Name == objectName);
    }

    private static TriggerEffect Effect(RMScript map, string name)
    {
        // Single throws when the effect is missing or appears twice, so a passing test also shows
        // there is exactly one.
        return map.Record.OfType<TriggerEffect>().Single(effect => effect.Name == name);
    }

    [Fact]
    public void MainBuildsAnIslandAndForestForEachHumanPlayer()
    {
        // There are three player slots, and only slots 1 and 3 are human.
        RMScript map = Generate("mapSize=Small", "players=3", "humans=1,3");

        Assert.Contains("Map size=360m x 360m", map.Record);
        Area player1 = map.FindArea("Player1");
        Area player2 = map.FindArea("Player2");
        // Areas are numbered by human player, so Player2 belongs to slot 3 and there is no
        // Player3.
        Assert.Equal(new[] { 1, 3 }, new[] { player1.Player, player2.Player });
        Assert.Null(map.FindArea("Player3"));
        Assert.Same(player1, map.FindArea("playerForest1").Parent);
        Assert.Same(player2, map.FindArea("playerForest2").Parent);
        Assert.Equal(5, Count(map, "GoldMine"));
        Assert.All(map.Record.OfType<Placement>().Where(placement => placement.Def.Name == "herd"),
            herd => Assert.Contains(herd.Area, map.Record.OfType<Area>()));
        // The Small count from GenerateNuggets.
        Assert.Equal(4, Count(map, "nugget"));
        StatusStep[] steps = map.Record.OfType<StatusStep>().ToArray();
        Assert.Equal((0.01f, 1.00f), (steps.First().Progress, steps.Last().Progress));
    }

    [Theory]
    [InlineData("mapSize=LARGE", "Map size=489m x 489m", 20)]
    [InlineData("mapSize=Huge", "Map size=429m x 429m", 10)]
    public void MapSizeSettingSizesTheMapAndItsObjects(string mapSize, string sizeLine, int goldMines)
    {
        RMScript map = Generate(mapSize);

        Assert.Contains(sizeLine, map.Record);
        Assert.Equal(goldMines, Count(map, "GoldMine"));
    }

    [Theory]
    [InlineData(null, "4", "150")]
    [InlineData("playerLevel=33", "6", "225")]
    [InlineData("playerLevel=99", "8", "700")]
    public void PlayerLevelSetsTheTierAndGuardianStrength(string playerLevel, string tier, string hitPoints)
    {
        RMScript map = playerLevel == null ? Generate() : Generate(playerLevel);

        Assert.Contains("Value=" + tier, Effect(map, "Quest Var Set").Params);
        TriggerEffect guardianHp = map.Record.OfType<TriggerEffect>().First(effect => effect.Params.Contains("Field=0"));
        Assert.Contains("Delta=" + hitPoints, guardianHp.Params);
    }

    [Fact]
    public void TriggerEffectWrappersAddTheirEffectThenItsParameters()
    {
        // Constructing the script makes it RandomMap.Current, so the wrappers record into it
        // without Main running.
        RMScript map = new RMScript();

        map.TriggerEffect_ArmyDeploy(1, 2, "Hoplite", "10,20", 5, "true");
        map.TriggerEffect_ModifyProtounit(1, "Hoplite", ModifyProtoUnitFields.RangedDps, 1.5f);
        map.TriggerEffect_PlayerDestroyAllUnits(2);
        map.TriggerEffect_ModifyUnit(42, ModifyProtoUnitFields.MeleeDps, 0.5f);

        Assert.Equal(new[] { "Army Deploy", "Modify ProtoUnit", "Player Destroy All Units", "Modify Unit" },
            map.Record.OfType<TriggerEffect>().Select(effect => effect.Name));
        Assert.Equal(new[] { "SrcArmy=1,2", "ProtoName=Hoplite", "Location=10,20", "Count=5", "Heading=0", "Clear=true" },
            Effect(map, "Army Deploy").Params);
        // Field=2 is RangedDps's position in ModifyProtoUnitFields. The float is written with the
        // invariant culture, so 1.5 appears as "1.5".
        Assert.Equal(new[] { "PlayerID=1", "ProtoUnit=Hoplite", "Field=2", "Delta=1.5", "Relativity=Absolute" },
            Effect(map, "Modify ProtoUnit").Params);
        Assert.Equal(new[] { "Player=2" }, Effect(map, "Player Destroy All Units").Params);
        Assert.Equal(new[] { "SrcObject=42", "Field=1", "Delta=0.5" }, Effect(map, "Modify Unit").Params);
    }
}
