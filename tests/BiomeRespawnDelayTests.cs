/*
 * Checks the respawn time SetRespawnDelay records once the mod is initialized. RespawnTime builds
 * a forest biome holding one group, sets the delay at world time 1000 and returns the recorded
 * time or 0. The tests expect Zombies to be shortened at random, other groups and default options
 * to keep the full delay, and unmatched names or biomes to record nothing.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

public class BiomeRespawnDelayTests
{
    static BiomeRespawnDelayTests()
    {
        new WMMBiomeRespawnDelay.WMMBiomeRespawnDelay_Init().InitMod(new Mod()); //once: each call patches again
    }

    //sets _entityGroupName's delay at world time 1000 in biome _biomeId; the time recorded, or 0
    static ulong RespawnTime(string _entityGroupName, int _delay = 80000, byte _biomeId = 1, string _groupName = null)
    {
        BiomeSpawnEntityGroupData group = new BiomeSpawnEntityGroupData { entityGroupRefName = _groupName ?? _entityGroupName, respawnDelayInWorldTime = _delay };
        BiomeSpawningClass.list["forest"] = new BiomeSpawnEntityGroupList { group };
        ChunkAreaBiomeSpawnData chunk = new ChunkAreaBiomeSpawnData { biomeId = _biomeId };
        chunk.SetRespawnDelay(_entityGroupName, 1000, new WorldBiomes { { 1, new BiomeDefinition { m_sBiomeName = "forest" } } });
        Assert.Equal(_delay, group.respawnDelayInWorldTime); //put back
        return chunk.respawnTimes.Count == 0 ? 0 : chunk.respawnTimes[_entityGroupName];
    }

    [Fact]
    public void ShortensDelay()
    {
        HashSet<ulong> times = new HashSet<ulong>();

        for (int i = 0; i < 10; i++)
        {
            times.Add(RespawnTime("Zombies"));
        }

        // Delay 80000 from time 1000 means an applied delay of 40000 to 79999.
        Assert.All(times, time => Assert.InRange(time, 41000UL, 80999UL));
        // Ten equal draws would show no randomness.
        Assert.True(times.Count > 1);
    }

    [Fact]
    public void KeepsFullDelay()
    {
        Assert.Equal(81000UL, RespawnTime("Bandits"));
        Assert.Equal(81000UL, RespawnTime("WildGameForest"));
        Assert.Equal(8200UL, RespawnTime("Beefalo", 7200));
        string path = System.AppContext.BaseDirectory + "WMMOptions.xml";
        File.Move(path, path + 0, true);
        // With the file hidden, Load falls back to BiomeRespawnDelay 100, under which Zombies
        // keeps its full delay.
        WMMOptions.GameOptions = (WMMOptions)typeof(WMMOptions).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null); //no file
        File.Move(path + 0, path);

        try
        {
            Assert.Equal(81000UL, RespawnTime("Zombies"));
        }
        finally
        {
            // Resets to 50, the setting ShortensDelay's range depends on.
            WMMOptions.GameOptions.BiomeRespawnDelay = 50;
        }
    }

    [Fact]
    public void SkipsGameCode()
    {
        Assert.Equal(0UL, RespawnTime(null));
        Assert.Equal(0UL, RespawnTime("Bandits", _groupName: "Zombies"));
        Assert.Equal(0UL, RespawnTime("Zombies", _biomeId: 2));
    }
}
