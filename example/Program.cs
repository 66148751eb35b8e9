//Does the game's part: loads the mod, then sets the respawn delays of one biome's groups, given as name and delay pairs
using System;

new WMMBiomeRespawnDelay.WMMBiomeRespawnDelay_Init().InitMod(new Mod());

WorldBiomes worldBiomes = new WorldBiomes { { 1, new BiomeDefinition { m_sBiomeName = "forest" } } };
BiomeSpawnEntityGroupList groups = new BiomeSpawnEntityGroupList();
BiomeSpawningClass.list["forest"] = groups;
ChunkAreaBiomeSpawnData chunk = new ChunkAreaBiomeSpawnData { biomeId = 1 };

// Pairs are read two at a time, so a trailing name without a delay is ignored.
for (int i = 0; i + 1 < args.Length; i += 2)
{
    groups.Add(new BiomeSpawnEntityGroupData { entityGroupRefName = args[i], respawnDelayInWorldTime = int.Parse(args[i + 1]) });
    // A repeated name gets the first pair's delay, because Find returns the first match.
    chunk.SetRespawnDelay(args[i], 0, worldBiomes);
    Console.WriteLine(args[i] + " respawns at world time " + chunk.respawnTimes[args[i]]);
}
