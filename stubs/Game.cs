//Stand-in for the game 7 Days to Die and its Unity engine, which can't be had here: only the members the mod calls
using System;
using System.Collections;
using System.Collections.Generic;

public interface IModApi
{
    void InitMod(Mod _modInstance);
}

public class Mod
{
}

public static class Log
{
    public static void Out(string _text)
    {
        Console.WriteLine(_text);
    }
}

public class BiomeDefinition
{
    public string m_sBiomeName;
}

public class WorldBiomes : Dictionary<byte, BiomeDefinition>
{
    public BiomeDefinition GetBiome(byte _id)
    {
        BiomeDefinition biome;
        return TryGetValue(_id, out biome) ? biome : null;
    }
}

public class BiomeSpawningClass
{
    public static Hashtable list = new Hashtable();
}

public class BiomeSpawnEntityGroupData
{
    public string entityGroupRefName;
    public int respawnDelayInWorldTime;
}

public class BiomeSpawnEntityGroupList : List<BiomeSpawnEntityGroupData>
{
    public BiomeSpawnEntityGroupData Find(string _entityGroupName)
    {
        return Find(group => group.entityGroupRefName == _entityGroupName);
    }
}

public class ChunkAreaBiomeSpawnData
{
    public byte biomeId;
    public Dictionary<string, ulong> respawnTimes = new Dictionary<string, ulong>(); //by group name

    public void SetRespawnDelay(string _entityGroupName, ulong _currentWorldTime, WorldBiomes _worldBiomes)
    {
        BiomeDefinition biome = _worldBiomes.GetBiome(biomeId);
        BiomeSpawnEntityGroupList groups = biome == null ? null : (BiomeSpawnEntityGroupList)BiomeSpawningClass.list[biome.m_sBiomeName];
        BiomeSpawnEntityGroupData group = groups?.Find(_entityGroupName);

        if (group != null)
        {
            respawnTimes[_entityGroupName] = _currentWorldTime + (ulong)group.respawnDelayInWorldTime;
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Unity's LogType also has Error, Assert and Exception, with other numeric values.
    /// </summary>
    public enum LogType { Warning, Log }

    public enum StackTraceLogType { None }

    public static class Application
    {
        /// <summary>
        /// Does nothing here, unlike Unity, which sets how much stack trace is logged for that log
        /// type.
        /// </summary>
        public static void SetStackTraceLogType(LogType _logType, StackTraceLogType _stackTraceType)
        {
            //no stack traces in this log
        }
    }
}
