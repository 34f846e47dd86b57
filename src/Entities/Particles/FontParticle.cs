/*
 * Floating text particle. It starts with a horizontal drift of -1.0..0.9 and an upward speed of 1,
 * gains 0.05 downward speed each update, and is removed after 30 updates.
 */
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.TileEngine;
using Microsoft.Xna.Framework;
//This is a particle which writes to the screen

namespace SurvivalGame.Entities.Particles
{
    public class FontParticle : Particle
    {
        string text;
        Color col;
        public FontParticle(Vector2 pos, string text, Color col)
            : base(pos, new Vector2((r.Next(20) - 10f) / 10, -1), 30, 30)
        {
            this.text = text;
            this.col = col;
        }

        public override void Update(float seconds)
        {
            vel.Y += 0.05f;
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            Font.Write(b, Camera.Vec2ToCam(pos + new Vector2(-5, -25)), text, 2, _DEPTH, col);
            // base.Draw also draws sprite 30 from the sheet under the text.
            base.Draw(b);
        }
    }
}
