/*
 * Resource that moves the player to spawn on use. Whether the use counts as a success is left to
 * the base Resource.InteractOn.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;

namespace SurvivalGame.Items.Resources
{
	class RespawnResource : Resource
	{
		public RespawnResource(string name, int sprite)
			: base(name, sprite)
		{
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			p.MoveToSpawn();
			return base.InteractOn(l, t, p);
		}
	}
}
