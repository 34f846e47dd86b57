/*
 * Armour data read by ArmourItem: defence, equipment slot, worn sprite, a stat list, the tile ids
 * in ignoreTiles and an optional status immunity. Stats and immunity are set through chainable
 * methods that return the same object.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using ForsakenIsleAlpha.Items;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.TileEngine;

namespace SurvivalGame.Items.Resources
{
	public class ArmourResource : Resource
	{
		public int def;
		public int slot;
		public int armourSprite;
		public ItemStatList stats;
		public List<int> ignoreTiles;
		/// <summary>
		/// Byte.MaxValue is the no-immunity default, which ArmourItem skips when building its
		/// tooltip.
		/// </summary>
		public byte statusImmune = Byte.MaxValue;

		public ArmourResource(string name, int sprite, int def, int armourSprite, int slot = 0) : base(name, sprite)
		{
			this.slot = slot;
			this.def = def;
			this.armourSprite = armourSprite;
			this.stats = new ItemStatList();
			this.ignoreTiles = new List<int>();
		}

		public ArmourResource AddStatusImmune(byte id)
		{
			statusImmune = id;
			return this;
		}

		public ArmourResource AddNewStat(StatInfo type, int power)
		{
			stats.AddStat(type, power);
			return this;
		}

		public bool HasStat(StatInfo type)
		{
			return stats.HasStat(type);
		}
	}
}
