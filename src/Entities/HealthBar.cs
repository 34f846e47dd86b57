/*
 * Draws a mob's health bar only while its life is below maximum, as a background sprite under a
 * coloured fill cropped to the life fraction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Entities
{
	public class HealthBar
	{
		private Mob owner;

		public HealthBar(Mob owner)
		{
			this.owner = owner;
		}

		public void Draw(SpriteBatch b, Vector2 p, float depth)
		{
			if (Show())
			{
				// Sits just behind the fill in layer depth so the fill draws over it.
				b.Draw(Art.i.sprite16[50], Camera.Vec2ToCam(p), null, Color.White,
				       0f, new Vector2(8, 8), 3, SpriteEffects.None, depth - 0.00001f);
				b.Draw(Art.i.sprite16[51], Camera.Vec2ToCam(p), GetSource(), GetColor(),
				       0f, new Vector2(8, 8), 3, SpriteEffects.None, depth);
			}
		}

		private Rectangle GetSource()
		{
			// At half life the source is 8 of 16 pixels wide. The origin is measured from the
			// source's top-left, so the left edge stays fixed and the bar shrinks from the right.
			return new Rectangle(0, 0, (int)(16 * owner.GetLifePercent()), 16);
		}

		private Color GetColor()
		{
			float percent = owner.GetLifePercent();

			// Below 40% the fill is red, below 75% orange, otherwise green.
			if (percent < 0.4f)
				return Color.Firebrick;
			else if (percent < 0.75f)
				return Color.Orange;
			else
				return Color.LimeGreen;
		}

		private bool Show()
		{
			return owner.life < owner.GetMaxLife();
		}
	}
}
