/*
 * Registers each named biome in a shared array indexed by id as the biome is constructed.
 */
namespace SurvivalGame.world
{
	class Biome
	{
		public string name;
		public byte id;
		public Biome(string name, byte id)
		{
			this.name = name;
			this.id = id;
			// Registration happens in the constructor, so each static instance below becomes
			// reachable through biomes[id]. An id of 20 or more would fall outside the array.
			biomes[id] = this;
		}
		/// <summary>
		/// Declared before the instances because static initializers run in text order. If it were
		/// placed below them, it would still be null when the constructor writes to it.
		/// </summary>
		public static Biome[] biomes = new Biome[20];

		public static Biome grasslands = new Biome("grasslands", 0);
		public static Biome cave = new Biome("cave", 1);
		public static Biome swamp = new Biome("swamp", 2);
		public static Biome jungle = new Biome("jungle", 3);
		public static Biome ruins = new Biome("ruins", 4);
		public static Biome undergroundTemple = new Biome("sunken temple", 5);
		public static Biome mine = new Biome("mines", 6);
		public static Biome cavern = new Biome("cavern", 7);
		public static Biome glowSwamp = new Biome("glowswamp", 8);
		public static Biome gemstoneCave = new Biome("gemstone cave", 9);
		public static Biome spiderLair = new Biome("spider lair", 10);
		public static Biome crypt = new Biome("crypt", 11);
		public static Biome corruption = new Biome("corruption", 12);
		public static Biome iceCave = new Biome("ice cave", 13);
		public static Biome underworld = new Biome("underworld", 14);
		public static Biome underworldDung = new Biome("dungeon", 15);
		/// <summary>
		/// cave2 and cave3 reuse the name "cave" but have distinct ids.
		/// </summary>
		public static Biome cave2 = new Biome("cave", 16);
		public static Biome cave3 = new Biome("cave", 17);
		public static Biome library = new Biome("library", 18);
	}
}
