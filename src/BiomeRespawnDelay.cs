using System.Reflection;
using HarmonyLib;
using UnityEngine;

public class WMMBiomeRespawnDelay
{
    public class WMMBiomeRespawnDelay_Init : IModApi
    {
        public void InitMod(Mod _modInstance)
        {
            Log.Out(" Loading Patch: " + GetType());

            // This turns off stack traces for every Log and Warning message in the game, not just
            // this mod's.
            Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
            Application.SetStackTraceLogType(LogType.Warning, StackTraceLogType.None);

            Harmony harmony = new Harmony(GetType().ToString());
            harmony.PatchAll(Assembly.GetExecutingAssembly());
        }
    }

    [HarmonyPatch(typeof(ChunkAreaBiomeSpawnData))]
    [HarmonyPatch("SetRespawnDelay")]
    [HarmonyPatch(new[] { typeof(string), typeof(ulong), typeof(WorldBiomes) })]
    public class PatchChunkAreaBiomeSpawnDataSetRespawnDelay
    {
        // Scales the group's shared respawn delay just before the original SetRespawnDelay() reads
        // it, and Postfix() puts it back. __state carries the original delay between them, and 0
        // means nothing was changed.
        static bool Prefix(ChunkAreaBiomeSpawnData __instance, ref string _entityGroupName, ref ulong _currentWorldTime, ref WorldBiomes _worldBiomes, out int __state)
        {
            __state = 0;  //initialize

            if (WMMOptions.GameOptions.BiomeRespawnDelay == 100)
            {
                return true; //feature is disabled
            }

            if (_entityGroupName == null)
            {
                // Returning false skips the original SetRespawnDelay() entirely, so no respawn
                // delay is set for this call.
                return false; //do not send null value to game code
            }

            BiomeDefinition _biomeDefinition = _worldBiomes.GetBiome(__instance.biomeId); //basically copypaste part of game code because we need to get values before original SetRespawnDelay() is executed

            if (_biomeDefinition == null)
            {
                return false; //do not send null value to game code
            }

            BiomeSpawnEntityGroupList _entityGroupList = (BiomeSpawnEntityGroupList)BiomeSpawningClass.list[_biomeDefinition.m_sBiomeName];

            if (_entityGroupList == null)
            {
                return false; //do not send null value to game code
            }

            BiomeSpawnEntityGroupData _biomeSpawnEntityGroupData = _entityGroupList.Find(_entityGroupName);

            if (_biomeSpawnEntityGroupData == null)
            {
                return false; //do not send null value to game code
            }

            //we don't want to affect bandits progression, Wild game forest roamers and Beefalo
            if (_biomeSpawnEntityGroupData.entityGroupRefName.ToLower().Contains("bandit") || _biomeSpawnEntityGroupData.entityGroupRefName.ToLower().Contains("wildgameforest")
             || _biomeSpawnEntityGroupData.respawnDelayInWorldTime <= 7200) // 2h - Beefalo
            {
                return true;
            }

            // This value is always above 7200 here, so a nonzero __state reliably marks a modified
            // group.
            __state = _biomeSpawnEntityGroupData.respawnDelayInWorldTime; //save original value

            // For example, with option 50 the factor falls between 0.5 and 1.0, so a 14400 delay
            // becomes about 7200 to 14400.
            float dif = WMMCore.Random.RandomRange(WMMOptions.GameOptions.BiomeRespawnDelay, 100) / 100f;
            // This writes to group data shared by every chunk area. Without the restore in
            // Postfix(), each call would shrink the delay again.
            _biomeSpawnEntityGroupData.respawnDelayInWorldTime = (int)(_biomeSpawnEntityGroupData.respawnDelayInWorldTime * dif); //send modified respawnDelayInWorldTime
            return true; //execute original SetRespawnDelay()
        }

        static void Postfix(ChunkAreaBiomeSpawnData __instance, ref string _entityGroupName, ref ulong _currentWorldTime, ref WorldBiomes _worldBiomes, int __state)
        {
            if (!(WMMOptions.GameOptions.BiomeRespawnDelay != 100 && _entityGroupName != null) || __state == 0)
            {
                return; //feature is disabled, no entity group name was sent to original SetRespawnDelay() or Prefix() did not modify value, nothing to do here
            }

            // The lookup is repeated because Postfix() receives only __state from Prefix(), not
            // its locals.
            BiomeDefinition _biomeDefinition = _worldBiomes.GetBiome(__instance.biomeId);

            if (_biomeDefinition == null)
            {
                return; //should not happen, but just in case
            }

            BiomeSpawnEntityGroupList _entityGroupList = (BiomeSpawnEntityGroupList)BiomeSpawningClass.list[_biomeDefinition.m_sBiomeName];

            if (_entityGroupList == null)
            {
                return; //should not happen, but just in case
            }

            BiomeSpawnEntityGroupData _biomeSpawnEntityGroupData = _entityGroupList.Find(_entityGroupName);

            if (_biomeSpawnEntityGroupData == null)
            {
                return; //should not happen, but just in case
            }

            _biomeSpawnEntityGroupData.respawnDelayInWorldTime = __state; //restore original value
        }
    }
}
