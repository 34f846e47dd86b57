/*
 * Lists, for each biome id, which creature ids may spawn as hostile and which as passive, and
 * registers each list in a shared table indexed by biome id. Building these entries reads Biome
 * and Creature fields, which makes those types initialize their static fields first.
 */
using SurvivalGame.Entities;

namespace SurvivalGame.world
{
	class BiomeSpawns
	{
		/// <summary>
		/// Declared first so it exists when the instances below register. Slots for biomes without
		/// an entry, such as jungle, cavern and library, stay null.
		/// </summary>
		public static BiomeSpawns[] table = new BiomeSpawns[20];
		public static BiomeSpawns grasslands = new BiomeSpawns(Biome.grasslands.id, new int[] { Creature.ghost.id, Creature.skeleton.id },
			new int[] { Creature.sheep.id, Creature.boar.id, Creature.pig.id, Creature.parrot.id, Creature.chicken.id});
		/// <summary>
		/// An empty passive array means no passive spawns in that biome, not a missing table entry.
		/// </summary>
		public static BiomeSpawns cave1 = new BiomeSpawns(Biome.cave.id, new int[] { Creature.skeleton.id, Creature.ghost.id, 
			Creature.greenslime.id, Creature.bat.id},
			new int[] { });
		public static BiomeSpawns swamp = new BiomeSpawns(Biome.swamp.id, new int[] { Creature.snakeGreen.id }, new int[] { Creature.toad.id });
		public static BiomeSpawns cave2 = new BiomeSpawns(Biome.cave2.id, new int[] { Creature.skeleArcher.id, Creature.skeleton.id,
			Creature.ghost.id, Creature.blueslime.id, Creature.bat.id},
			new int[] { });
		public static BiomeSpawns spiderLair = new BiomeSpawns(Biome.spiderLair.id, new int[] { Creature.spiderLarge.id,
			Creature.spiderSmall.id, Creature.spiderMed.id }, new int[] { });
		public static BiomeSpawns ruins = new BiomeSpawns(Biome.ruins.id, new int[] { Creature.tribeSpear.id, Creature.tribeDart.id},
			new int[] { Creature.pig.id, Creature.chicken.id });
		public static BiomeSpawns mines = new BiomeSpawns(Biome.mine.id, new int[] { Creature.skeleminer.id,
			Creature.skeleton.id, Creature.bat.id, Creature.greenslime.id}, new int[]{});
		public static BiomeSpawns sunkenTemple = new BiomeSpawns(Biome.undergroundTemple.id, new int[] { Creature.tribeSpear.id,
			Creature.tribeBow.id, Creature.tribeDart.id, Creature.bat.id }, new int[] { });
		public static BiomeSpawns gswamp = new BiomeSpawns(Biome.glowSwamp.id, new int[] { Creature.mushroomSkele.id}, new int[] { Creature.firefly.id });
		public static BiomeSpawns crypt = new BiomeSpawns(Biome.crypt.id, new int[] { Creature.armouredSkele.id, 
			Creature.wizardGreen.id, Creature.yellowslime.id }, new int[] { });
		public int[] hostileIDs;
		public int[] passiveIDs;
		public byte biome;
		public BiomeSpawns(byte biome, int[] hostileIDs, int[] passiveIDs)
		{
			this.biome = biome;
			this.hostileIDs = hostileIDs;
			this.passiveIDs = passiveIDs;
			// A later entry with the same biome id would replace the earlier one. The ten entries
			// here all use distinct ids.
			table[biome] = this;
		}
	}
}
