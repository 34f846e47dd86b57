/*
 * Polls mouse and keyboard once per update and keeps both the current and previous states, so
 * callers can tell a held button from one pressed this update. Update must run once per frame
 * before any query. It shifts current to previous, reads new states, caches mouse position and
 * scroll, then refreshes every registered key. Mouse coordinates are window-relative; Camera adds
 * its offset to turn them into world coordinates.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace SurvivalGame
{
    public static class Input {
        #region Mouse

            public static MouseState mouseCur;
            public static MouseState mousePrev;
            public static KeyboardState keyCur;
            public static KeyboardState keyPrev;
            public static float mouseX;
            public static float mouseY;
            public static int mouseScroll;

        #endregion

        #region Keys

            /// <summary>
            /// Declared before the key fields because each key constructor adds itself here. Static
            /// initializers run in text order, so moving this list below them would leave it null
            /// while those constructors run.
            /// </summary>
            public static List<key> keys = new List<key>();
            public class key {
                public Keys k;

                public bool down;
                public bool clicked;

                public key(Keys k) {
                    this.k = k;
                    down = clicked = false;
                    Input.keys.Add(this);
                }

                /// <summary>
                /// down reads the state passed in, while clicked reads the static keyCur and
                /// keyPrev, which are the same states Update passes. clicked is true only on the
                /// update where the key goes from up to down.
                /// </summary>
                public void CheckPresses(KeyboardState cur, KeyboardState prev) {
                    down = cur.IsKeyDown(k);
                    clicked = keyCur.IsKeyDown(k) && keyPrev.IsKeyUp(k);
                }

            }
            public static key w = new key(Keys.W);
            public static key a = new key(Keys.A);
            public static key s = new key(Keys.S);
            public static key d = new key(Keys.D);
            public static key h = new key(Keys.H);
            public static key m = new key(Keys.M);
            public static key n = new key(Keys.N);
            public static key c = new key(Keys.C);
            public static key inventory = new key(Keys.E);
            public static key q = new key(Keys.Q);
            public static key esc = new key(Keys.Escape);
            public static key shift = new key(Keys.LeftShift);

            public static key n1 = new key(Keys.D1);
            public static key n2 = new key(Keys.D2);
            public static key n3 = new key(Keys.D3);
            public static key n4 = new key(Keys.D4);
            public static key n5 = new key(Keys.D5);
            public static key n6 = new key(Keys.D6);
            public static key n7 = new key(Keys.D7);
            public static key n8 = new key(Keys.D8);
            public static key n9 = new key(Keys.D9);
            public static key n0 = new key(Keys.D0);

            public static key f1 = new key(Keys.F1);

        #endregion
            public static void Update(float seconds)
            {
                // Previous states are copied before the new read. On the first Update they hold
                // default states with every button released, so a button already held at start
                // reports one click.
                mousePrev = mouseCur;
                keyPrev = keyCur;

                mouseCur = Mouse.GetState();
                keyCur = Keyboard.GetState();

                mouseX = mouseCur.X;
                mouseY = mouseCur.Y;
                mouseScroll = mouseCur.ScrollWheelValue;
                
                for(int x = 0;x<keys.Count;x++){
                    keys[x].CheckPresses(keyCur, keyPrev);
                }
            }

            public static Vector2 MousePos() { return new Vector2(MouseX(), MouseY()); }

            public static bool LMBdown() {
                return mouseCur.LeftButton == ButtonState.Pressed;
            }
            /// <summary>
            /// A click is true for exactly one update: pressed now and released in the previous
            /// state.
            /// </summary>
            public static bool LMBclicked() {

                if (mouseCur.LeftButton == ButtonState.Pressed)
                    return (mousePrev.LeftButton == ButtonState.Released);
                return false;
            }

            public static bool RMBdown() {
                return mouseCur.RightButton == ButtonState.Pressed;
            }

            public static bool RMBclicked() {
                if (mouseCur.RightButton == ButtonState.Pressed)
                    return (mousePrev.RightButton == ButtonState.Released);

                return false;
            }

            /// <summary>
            /// ScrollWheelValue is cumulative, so any rise since the previous update counts as one
            /// scroll up, whatever its size.
            /// </summary>
            public static bool ScrollUpClicked() { 
                return mouseCur.ScrollWheelValue>mousePrev.ScrollWheelValue; 
            }
            public static bool ScrollDownClicked() { return mouseCur.ScrollWheelValue < mousePrev.ScrollWheelValue; }

            public static float MouseX() { return mouseX; }
            public static float MouseY() { return mouseY; }
    }
}
