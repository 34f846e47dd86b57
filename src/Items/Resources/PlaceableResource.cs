/*
 * Resource that, when the target tile's type is listed in canPlace, replaces the tile with
 * toPlace, plays a tap sound and reports success.
 */
using System;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;

namespace SurvivalGame.Items.Resources
{
	public class PlaceableResource : Resource
	{
		public int toPlace;
		public int[] canPlace;

		public PlaceableResource(String name, int sprite, int toPlace, params int[] canPlace)
			: base(name, sprite)
		{
			this.toPlace = toPlace;
			this.canPlace = canPlace;
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			if (CanPlaceOn(t.type))
			{
				l.SetTile(t.x, t.y, toPlace);
				Sound.tap.Play();
				return true;
			}
			return false;
		}

		bool CanPlaceOn(int type)
		{
			// A tile already of the target type is refused even if it is listed, so using the item
			// there changes nothing and consumes no unit.
			if (type == toPlace)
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
			return "放置";
		}
	}
}
