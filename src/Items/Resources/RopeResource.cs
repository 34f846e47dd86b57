/*
 * Resource that moves the player up a level on use, and fails without any effect when the current
 * level has no map above.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;

namespace SurvivalGame.Items.Resources
{
	class RopeResource : Resource
	{
		public RopeResource(string name, int sprite)
			: base(name, sprite)
		{
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			if (!l.HasMapAbove())
				return false;
			p.player.MoveUpLevel();
			return true;
		}
	}
}
