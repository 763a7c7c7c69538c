// Stand-in for the engine's start: it creates the script, hands it the settings and player slots
// given on the command line, runs Main() and prints what the script asked of the engine.
// Arguments are key=value: players=N (player slots beside slot 0), humans=1,3 (all player slots
// when left out), seed=N, and any other key as a setting of the script, such as mapSize=Small.
using System;
using System.Collections.Generic;
using System.Linq;

public static class MapHost
{
    public static void Main(string[] args)
    {
        foreach (object entry in Start(args).Record)
        {
            Console.WriteLine(entry);
        }
    }

    public static RMScript Start(string[] args)
    {
        Dictionary<string, string> settings = args.Select(arg => arg.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        int players = settings.Remove("players", out string value) ? int.Parse(value) : 2;

        RMScript script = new RMScript();
        script.cNumberPlayers = players + 1;
        script.HumanPlayers = settings.Remove("humans", out value) ? value.Split(',').Select(int.Parse).ToHashSet() : Enumerable.Range(1, players).ToHashSet();
        RandomMap.Generator = settings.Remove("seed", out value) ? new Random(int.Parse(value)) : new Random();
        script.Settings = settings;
        script.Main();
        return script;
    }
}
