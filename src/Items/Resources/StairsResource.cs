/*
 * Resource that has the player place stairs, passing one less than its own tier, on listed tile
 * types. Its info text and tooltip tier line describe it in the item tooltip.
 */
using System;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Items.Resources
{
	class StairsResource : Resource
	{
		public int[] canPlace;
		public int tier;
		public int tile;

		public StairsResource(String name, int sprite, int[] canPlace, int tier, int tile) : base(name, sprite)
		{
			this.tier = tier;
			this.canPlace = canPlace;
			this.tile = tile;
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			if (CanPlaceOn(t.type, l))
			{
				p.PlaceStairs(t.x, t.y, tier - 1, tile);
				
				return true;
			}
			return false;
		}

		bool CanPlaceOn(int type, Level l)
		{
			if (type == Tile.STAIRSUP || type == Tile.STAIRS)
				return false;
			// Stair tiles were refused first. Here the use also fails unless the current level id
			// is below tier and a map exists below; with tier 3, a level with id 2 qualifies and
			// one with id 3 does not.
			if (l.GetInfo().id >= tier || !l.HasMapBelow())
				return false;
			for (int i = 0; i < canPlace.Length; i++)
			{
				if (canPlace[i] == type)
					return true;
			}
			return false;
		}

		public override string GetInfo()
		{
			return "放置物";
		}

		public void SetTooltip(Tooltip tooltip)
		{
			tooltip.AddLine("层 "+tier);
		}
	}
}
