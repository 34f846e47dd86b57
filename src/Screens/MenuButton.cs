/*
 * A clickable menu button centered on p, with a hit box that scales with Settings.scale. Update
 * plays a click sound and runs the action when the left button is clicked inside the box, and Draw
 * picks the normal or highlighted frame from the same hit test.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Sounds;

namespace SurvivalGame.Screens
{
    class MenuButton
    {
        public static Texture2D[] button = Art.LoadAndSplit("Screens\\MenuButton",128,32);
        public static Texture2D[] sprites = Art.LoadAndSplit("Screens\\MenuSprites", 32, 32);

        Action action;

        Vector2 p;
        string name;

        bool lastSelected;

        int w = 100;
        int h = 32;

        float d;

        public MenuButton(Action action, Vector2 p, string name, float d)
        {
            this.action = action;
            this.p = p;
            this.name = name;
            this.d = d;
        }

        public void Update(float seconds)
        {
            // The action runs inside Update, so a callback that swaps screens takes effect while
            // the caller is still updating its other buttons.
            if (Input.LMBclicked() && HighLighted())
            {
                Sound.click.Play();
                action.Invoke();
            }

            lastSelected = HighLighted();
        }

        /// <summary>
        /// True on the first frame the mouse enters, because lastSelected holds the result from the
        /// previous Update.
        /// </summary>
        public bool JustSelected() { return HighLighted() && !lastSelected; }

        public void Draw(SpriteBatch b)
        {

            b.Draw(button[!HighLighted() ? 0 : 1],GetBounds(),null,Color.White,0,Vector2.Zero,SpriteEffects.None, d + 0.002f);

            Font.Write(b,p + new Vector2(-80,-25),name,5,d + 0.004f);

        }

        bool HighLighted()
        {
            return GetBounds().Contains(Input.MousePos());
        }

        Rectangle GetBounds()
        {
            // scale is cast to int before multiplying, so a scale of 1.5 gives a 100 x 32 box, the
            // same as a scale of 1.
            int w = this.w * (int)Settings.scale;
            int h = this.h * (int)Settings.scale;

            return new Rectangle((int)p.X - w/2,(int)p.Y - h/2,w,h);
        }

    }
}
