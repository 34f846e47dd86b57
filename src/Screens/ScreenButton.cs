/*
 * A 48-pixel icon button drawn from three sprite indices, one per state. Update runs a small state
 * machine: pressing inside moves it to Down, and releasing while still over the button fires the
 * action. A press that is dragged off and released outside does nothing, because leaving with the
 * button up resets the state to Normal.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Screens
{
    class ScreenButton
    {
        MenuState state;
        Vector2 p;
        Action action;

        int spriteNorm;
        int spriteHigh;
        int spriteDown;

        float d;

        public ScreenButton(Vector2 p, int spriteNorm, int spriteHigh, int spriteDown, Action action, float d)
        {
            this.p = p;
            this.d = d;
            this.action = action;
            this.spriteNorm = spriteNorm;
            this.spriteHigh = spriteHigh;
            this.spriteDown = spriteDown;
        }

        public void Update(float seconds)
        {
            // Checked first, on the frame of release, while the state is still Down from earlier
            // frames; the checks below then reset the state.
            if (state == MenuState.Down && !Input.LMBdown() && MouseOver())
                action.Invoke();

            if (MouseOver() && !Input.LMBdown())
                state = MenuState.High;

            // Placed after the High check, so a click on this frame leaves the state at Down.
            if (MouseOver() && Input.LMBclicked())
                state = MenuState.Down;

            if (!MouseOver() && !Input.LMBdown())
                state = MenuState.Normal;
        }

        public void Draw(SpriteBatch b)
        {
            b.Draw(Art.i.sprite16[GetSprite()], p, null, Color.White, 0, new Vector2(8, 8), 3f, SpriteEffects.None,d + 0.001f);
        }

        int GetSprite()
        {
            if (state == MenuState.Down) return spriteDown;
            else if (state == MenuState.High) return spriteHigh;
            else return spriteNorm;
        }

        bool MouseOver()
        {
            return GetBounds().Contains(Input.MousePos());
        }

        Rectangle GetBounds()
        {
            // A fixed 48 by 48 box, matching the 16-pixel sprite drawn at scale 3 around its
            // center (origin 8,8).
            return new Rectangle((int)p.X - 24, (int)p.Y - 24, 48, 48);
        }

    }
}
