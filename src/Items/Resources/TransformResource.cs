/*
 * Resource that, when used on a tile whose type is listed in useOn, offers the player one unit of
 * another resource. Its info text marks it separately from placeable items.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;

namespace SurvivalGame.Items.Resources
{
	public class TransformResource : Resource
	{
		Resource transform;
		int[] useOn;

		public TransformResource(string name, int sprite, Resource transform, params int[] useOn)
			: base(name, sprite)
		{
			this.transform = transform;
			this.useOn = useOn;
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			// Success depends on TryTakeItem accepting the new item. An unlisted tile fails the
			// check before any item is created.
			if (CanPlaceOn(t.type) && p.TryTakeItem(new ResourceItem(transform)))
				return true;
			return false;
		}

		bool CanPlaceOn(int type)
		{
			for (int i = 0; i < useOn.Length; i++)
			{
				if (useOn[i] == type)
					return true;
			}
			return false;
		}

		public override string GetInfo()
		{
			return "不可用";
		}
	}
}
