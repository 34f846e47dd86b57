/*
 * Holds the single active screen and drives it each frame. Update refreshes input, updates the
 * screen and then the sound manager. Draw renders the screen and then the mouse cursor on top.
 * SetScreen replaces the active screen immediately.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    public class ScreenManager
    {
        public Screen active;
        Game1 game;

        public void Init(Game1 game)
        {
            this.game = game;
            SetScreen(new MainMenuScreen());
        }

        public void Update(GameTime gt)
        {
            // About 0.0167 at 60 fps; every Update below receives these seconds.
            float seconds = (float)gt.ElapsedGameTime.TotalSeconds;
            // Input must update first so every screen sees this frame's mouse state.
            Input.Update(seconds);

            if(active != null)
                active.Update(seconds);

            Sounds.SoundManager.i.Update(seconds);
        }

        public void Draw(SpriteBatch b)
        {
            if(active != null)
                active.Draw(b);

            // Depth 1 is the highest layer depth, and this draw is issued last.
            b.Draw(Art.i.cursors[1], new Rectangle((int)Input.MouseX(), (int)Input.MouseY(), 48, 48), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 1);
        }

        public void SetScreen(Screen screen)
        {
            // Init runs before the swap, so during Init the previous screen is still active.
            screen.Init(this);
            active = screen;
        }

        public void ExitGame()
        {
            game.Exit();
        }

        public bool GameRunning()
        {
            return active != null && active is GameplayScreen;
        }

        public void ChangeResolution(int w, int h)
        {
            game.ChangeResolution(w, h);
        }
    }
}
