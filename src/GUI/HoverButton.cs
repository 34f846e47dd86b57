/*
 * Square clickable cell for the GUI. Update turns the mouse into a Normal, Highlight or Clicked
 * state. Draw paints a frame chosen by hover and emptiness, then calls hooks that subclasses
 * override to draw content. Draw reads the state that Update saved, so Update should run first
 * each frame or the highlight lags by a frame. Every hit test goes through Bounds.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame.GUI
{
    // Class
    public class HoverButton
    {
        // Variables
        public int x, y;
        /// <summary>
        /// Written only by HandleState; Draw reads it to decide whether to call the highlight hook.
        /// </summary>
        public state btSt;
        private int normTex, highTex;
        public int size = 24;

        // Constructor
        public HoverButton(int x, int y, int normTex, int highTex)
        {
            this.x = x;
            this.y = y;
            this.normTex = normTex;
            this.highTex = highTex;
        }

        // Update
        public virtual void Update()
        {
            HandleState();
        }

        // Draw
        public virtual void Draw(SpriteBatch b)
        {
            b.Draw(GetTex(), new Vector2(x, y), null, Color.White * 1f, 0, Vector2.Zero, 3, SpriteEffects.None, 0.810001f);
            DrawNormal(b);
            if (btSt == state.Highlight)
                DrawHighlight(b);
        }

        // Get Tex
        Texture2D GetTex()
        {
            // Hover takes priority over contents: frame 2 when hovered, frame 1 when the cell
            // holds something, frame 0 otherwise.
            if (MouseOver())
                return Art.i.itemButtons[2];
            else if (!IsEmpty())
                return Art.i.itemButtons[1];
            return Art.i.itemButtons[0];
        }

        // empty
        public virtual bool IsEmpty()
        {
            return true;
        }

        // Was clicked
        public bool LMBClicked()
        {
            if (Bounds().Contains(Input.MouseX(), Input.MouseY()))
                return Input.LMBclicked();
            return false;
        }

        // Draw Normal
        protected virtual void DrawNormal(SpriteBatch b)
        {

        }
        // Draw Highlight
        protected virtual void DrawHighlight(SpriteBatch b)
        {

        }

        // Mouse Over
        public bool MouseOver()
        {
            return Bounds().Contains(Input.MouseX(), Input.MouseY());
        }

        // Handle Over state
        protected void HandleState()
        {
            if (MouseOver())
            {
                // A held mouse button while hovering reads as Clicked, which takes precedence over
                // Highlight.
                if (Input.LMBdown())
                {
                    btSt = state.Clicked;
                    return;
                }
                btSt = state.Highlight;
                return;
            }
            btSt = state.Normal;
        }

        // Size
        public Rectangle Bounds()
        {
            int border = 6;
            // The cast truncates the scale before multiplying. With scale 3 and size 24 this gives
            // 72, so the hit box is 60 by 60, inset 6 pixels from each side.
            int siz = (int)Settings.scale * size;
            return new Rectangle(x+border, y+border, siz-border*2, siz-border*2);
        }
    }
}
