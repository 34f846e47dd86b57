/*
 * Base screen with empty Update and Draw. Init stores the ScreenManager that subclasses use to
 * switch screens, and d is the default draw depth that subclasses use as their layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.Screens
{
    public class Screen
    {
        public ScreenManager screenMan;

        public float d = 0.9f;

        public virtual void Init(ScreenManager screenMan)
        {
            this.screenMan = screenMan;
        }

        public virtual void Update(float seconds)
        {

        }

        public virtual void Draw(SpriteBatch b)
        {

        }
    }
}
