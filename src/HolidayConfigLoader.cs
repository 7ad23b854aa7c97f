using System;
using System.IO;
using HolidayQuestNodes = EVTELIX.Client.Thrift.Model.HolidayQuestNodes;
using UnityEngine;

/// <summary>
/// Reads the holiday quest bundled with the game: the tags of the hidden nodes, one a line.
/// </summary>
public static class HolidayConfigLoader
{
    private const string CONFIG_PATH = "Holiday/HolidayQuestConfig";

    // Blank lines are skipped; without the bundled file the quest has no nodes.
    public static HolidayQuestNodes LoadConfig()
    {
        var nodes = new Thrift.Collections.THashSet<string>();
        TextAsset asset = Resources.Load(CONFIG_PATH) as TextAsset;
        if (asset != null)
        {
            using (StringReader reader = new StringReader(asset.text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0)
                    {
                        nodes.Add(line);
                    }
                }
            }
        }

        return new HolidayQuestNodes { Nodes = nodes };
    }
}
