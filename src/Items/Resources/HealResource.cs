/*
 * Resource that heals the player by a fixed amount on use and always reports success. Its info
 * text shows that amount.
 */
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using SurvivalGame.Sounds;

namespace SurvivalGame.Items.Resources
{
	public class HealResource : Resource
	{
		int heal;

		public HealResource(string name, int sprite, int heal)
			: base(name, sprite)
		{
			this.heal = heal;
		}

		public override bool InteractOn(Level l, Tile t, PlayerEntity p)
		{
			p.Heal(heal);
			return true;
		}

		public override string GetInfo()
		{
			return "治疗 +"+heal;
		}
	}
}
