/*
 * Draws a banner near the top centre of the screen with two glare sprites spinning in opposite
 * directions. Show restarts a countdown of showTime seconds. Update counts the timer down and
 * switches the banner off once it falls below zero. While active, Draw fades all three sprites by
 * GetAlpha.
 */
using ForsakenIsleAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items;
using SurvivalGame.world;

namespace SurvivalGame.Crafting.ItemWiki
{
    public class DiscoveryNotifier
    {
        public static Texture2D back = Art.Load("Sprites\\recipeNotifier");
        public static Texture2D glare = Art.Load("Sprites\\glare");


        Vector2 position;
        float glareRot;


        float timer;

        float depth = 0.85f;
        float showTime = 3f;

        /// <summary>
        /// Starts true with the timer at 0, so a fresh notifier draws at alpha 0. The first Update
        /// pushes the timer negative, and the next Update deactivates it.
        /// </summary>
        bool active = true;

        public DiscoveryNotifier()
        {
            position = new Vector2(Settings.ScreenWidth / 2, 80);
        }

        public void Update(float seconds)
        {

            if(timer >= 0)
            {
                timer -= seconds;
            }
            else
            {
                active = false;
            }
            

        }

        public void Draw(SpriteBatch b)
        {

            if (active)
            {
                // Advances once per Draw call rather than per second, so the spin speed follows
                // the frame rate.
                glareRot += 0.005f;


                b.Draw(back, position, null, Color.White * GetAlpha(), 0, new Vector2(55, 8), 3, SpriteEffects.None, depth + 0.01f);
                b.Draw(glare, position + new Vector2(-145,0), null, Color.White * 0.7f * GetAlpha(), glareRot, new Vector2(15, 15), 3, SpriteEffects.None, depth);
                b.Draw(glare, position + new Vector2(-145,0), null, Color.White * 0.2f * GetAlpha(), -glareRot, new Vector2(15, 15), 4, SpriteEffects.None, depth - 0.01f);
            }
        }

        public void Show()
        {
            active = true;
            timer = showTime;
        }

        public void Close()
        {
            active = false;
            timer = 0;
        }

        /// <summary>
        /// Divides the timer by 0.75 when showTime is 3. The result stays at 1 or more for the
        /// first 2.25 seconds, then falls linearly to 0. For example, a timer of 0.375 gives 0.5.
        /// </summary>
        private float GetAlpha()
        {
            return timer / (showTime / 4);
        }
    }
}
