/*
 * Base for full-screen overlay effects that an owner updates and draws until remove is set. The
 * fade variant covers the screen with black whose opacity shrinks as its frame counter runs down.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    public class ScreenEffect
    {
        public bool remove;
        protected static float DEPTH = 0.92f;
        public virtual void Update(float seconds) { }
        public virtual void Draw(SpriteBatch b) { }
    }

    class ScreenEffectFade : ScreenEffect
    {
        int life;
        int maxLife;

        public ScreenEffectFade(int time)
        {
            maxLife = time;
            life = time;
        }

        public override void Update(float seconds)
        {
            // Counts frames, not time; seconds is ignored. A fade of 60 lasts 61 updates.
            if (life-- <= 0)
                remove = true;
            base.Update(seconds);
        }

        public override void Draw(SpriteBatch b)
        {
            b.Draw(Art.i.square, Settings.GetScreen(), null, Color.Black * GetAlpha(), 0, Vector2.Zero, SpriteEffects.None, DEPTH);
            base.Draw(b);
        }

        float GetAlpha()
        {
            // Starts at 1.1 and falls linearly: with maxLife 60, life 30 gives 33/60 = 0.55.
            return (life + (life * 0.1f)) / maxLife;
        }
    }
}
