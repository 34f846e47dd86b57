/*
 * Clickable sprite button centred on pos. While hovered it draws the next sprite index in sprite16
 * and, if a name is set, the name above it. Update runs the action on a left click inside the
 * bounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame;

namespace SurvivalGame.GUI
{
	internal class UIButton
	{
		System.Action action;
		int sprite;
		Vector2 pos;
		int size;
		string description;

		public UIButton(System.Action action, int sprite, Vector2 pos)
		{
			this.size = 16;
			this.action = action;
			this.sprite = sprite;
			this.pos = pos;
		}

		public UIButton SetName(string description)
		{
			this.description = description;
			return this;
		}

		public void Update(float seconds)
		{
			if (action != null && Input.LMBclicked() && MouseIsOver())
				action();
		}

		public void Draw(SpriteBatch b)
		{
			b.Draw(Art.i.sprite16[sprite+(MouseIsOver()?1:0)], pos, null, Color.White, 0f, new Vector2(size/2, size/2), 3f, SpriteEffects.None, 0.9f);
			if (MouseIsOver() && description != null)
				Font.WriteCenter(b, pos+new Vector2(-30, -40), description, 2, 0.901f);
		}

		Rectangle GetBounds()
		{
			// The hit box is size times the truncated scale, centred on pos. At scale 3 it is 48
			// px square, reaching 24 px each side.
			int s = size * (int)Settings.scale;
			return new Rectangle((int)pos.X - s / 2, (int)pos.Y - s / 2, s, s);
		}

		bool MouseIsOver()
		{
			return GetBounds().Contains(Input.MousePos());
		}
	}
}
