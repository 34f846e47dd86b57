using SurvivalGame.Entities;
using SurvivalGame.Items;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace SurvivalGame.TileEngine
{
	public class TransitionResourceTile : ResourceTile
	{
		private bool transition = false;
		public TransitionResourceTile(int x, int y, int type, int layer, int hp, int sprite, 
			bool transition, bool updates) 
			: base (x, y, type, hp, sprite, updates)
		{
			this.transition = transition;
			this.layer = layer;
		}
		public override void Draw(SpriteBatch b, TileLayer tm)
		{
			DrawTransition(b, x, y, 0, Tex(0) + GetMod(x, y, 0, tm));
			DrawTransition(b, x, y, 1, Tex(1) + GetMod(x, y, 1, tm));
			DrawTransition(b, x, y, 2, Tex(2) + GetMod(x, y, 2, tm));
			DrawTransition(b, x, y, 3, Tex(3) + GetMod(x, y, 3, tm));
		}
		private int Tex(int c)
		{
			// Quarter c picks a column offset (c % 2) and a row offset (c / 2). Transition sheets
			// use 3 columns by 60 for each step; plain sheets use 1 by 20. For example, c = 3 with
			// transition true gives +63.
			return GetDataSprite() + (c % 2) * (transition ? 3 : 1) + (c / 2) * (transition ? 60 : 20);
		}
		public override bool CanPass(Entity e)
		{
			return true;
		}
		public override bool ConnectsTo(Tile t)
		{
			// Only transition-style tiles blend with neighbours of the same type.
			if (transition)
				return (t.type == type);
			return false;
		}
	}
}
