/*
 * Hover button that adds a framed list of a recipe's required resources and amounts beside the
 * mouse while highlighted. The recipe comes from the constructor or SetRecipe, or FindRecipe looks
 * it up in Craft._ALL_RECIPES by i.GetRes(). A null i or ClearRecipe leaves r null, and then no
 * panel is drawn.
 */
using SurvivalGame;
using SurvivalGame.Crafting;
using SurvivalGame.Items;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.GUI
{
	public class RecipeHoverButton : ItemHoverButton
	{
		public Recipe r;

		public RecipeHoverButton(int index, int x, int y, int norm, int high, Recipe r)
			: base(index, x, y, norm, high, null)
		{
			this.r = r;
			this.index = index;
		}

		protected override void DrawNormal(SpriteBatch b)
		{
			base.DrawNormal(b);
		}

		protected override void DrawHighlight(SpriteBatch b)
		{
			base.DrawHighlight(b);
			// The panel is drawn only while a recipe is set. With a tooltip height of 6 it sits 25
			// px right of and 48 px below the mouse, and DrawReqToolTip adds another 80 px down.
			if (r != null)
				DrawReqToolTip(b, Input.MousePos() + new Vector2(25f, (i.GetTooltipHeight() - 4) * 24), 0.83f);
		}

		public void FindRecipe()
		{
			if (i == null)
			{
				r = null;
				return;
			}
			
			// The loop never stops early, so if several recipes produce the same resource, the
			// last one in the list wins.
			for (int j = 0; j < Craft._ALL_RECIPES.Count; j++)
			{
				Recipe recipe = Craft._ALL_RECIPES[j];
				if (recipe.res == i.GetRes())
					r = recipe;
			}
		}

		public void SetRecipe(Recipe r)
		{
			this.r = r;
		}

		public void ClearRecipe()
		{
			this.r = null;
		}

		void DrawReqToolTip(SpriteBatch b, Vector2 p, float d)
		{
			p += new Vector2(0, 80);
			// The frame is 12 cells wide and four cells taller than the requirement count, so two
			// requirements give a 6-cell frame. Item rows are 40 px apart, starting 35 px below
			// the top.
			DrawFrame(b, p, 12, r.TotalItemsNeeded()+4, d);
			Font.Write(b, p, "需要..", 3, d + 0.0001f);
			for (int i=0; i< r.TotalItemsNeeded(); i++)
			{
				DrawReqItem(b, p+new Vector2(10, i*40+35), r.ReqRes(i), r.ReqResAmount(i), d + 0.0001f);
			}
		}

		protected void DrawFrame(SpriteBatch b, Vector2 p, int w, int h, float d)
		{
			Vector2 current = p;
			for (int i = 0; i < w; i++)
			{
				for (int j = 0; j < h; j++)
				{
					// This is the same border-piece selection as Item.DrawFrame. In a one-row
					// frame the -10 and +10 both apply, so the index stays 21.
					int x = 21 + ((j == 0) ? -10 : 0) + ((j == h - 1) ? 10 : 0) + ((i == 0) ? -1 : 0) + ((i == w - 1) ? 1 : 0);
					current = new Vector2(p.X + i * 8 * Settings.scale, p.Y + j * 8 * Settings.scale);
					b.Draw(Art.i.sprites8[x], current, null, Color.White * 0.85f, 0f, Vector2.Zero, Settings.scale, SpriteEffects.None, d);
				}
			}
		}

		void DrawReqItem(SpriteBatch b, Vector2 p, Resource res, int amount, float d)
		{
			b.Draw(Art.i.items[res.sprite], p, null, Color.White, 0f, Vector2.Zero, 3f, SpriteEffects.None, d);
			Font.Write(b, p + new Vector2(10, 10), amount + "", 0, d + 0.0001f);
			Font.Write(b, p + new Vector2(55, 0), res.name, 2, d);
		}
	}
}
