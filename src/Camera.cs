/*
 * Keeps one shared static view offset p, the world position drawn at the screen's top-left corner.
 * Each Update eases p toward targetP, adds random jitter while a shake timer runs, then clamps p
 * to the map. TweenTo and MoveTo take the world point to centre on. The conversion helpers
 * subtract p to go from world to screen, or add it to go from screen to world.
 */
using Microsoft.Xna.Framework;
using System;
using SurvivalGame.TileEngine;

namespace SurvivalGame
{
    public class Camera {

        public static Vector2 p;
        public static Vector2 targetP;
        private static Random r = new Random();
        private static float tweenSpeed = 3.5f;
        private static float shakeTime=0;
        private static int shakeStrength = 5;

        public static void Update(float seconds) {
            // Eases toward targetP by a fraction of the remaining gap each update; with seconds 0.016
            // and speed 3.5 about 5.6% of the distance is covered.
            MoveBy((targetP - p) * seconds * tweenSpeed);
            // Shake runs while the timer is not negative. It is applied before clamping, so the
            // jitter cannot push the view past the map edge.
            if (shakeTime >= 0)
            {
                DoShake(seconds);
                shakeTime -= seconds;
            }
            ClampCamera();
        }

        private static void DoShake(float seconds)
        {
            // With strength 5, Next(5) gives 0 to 4, and subtracting 2 gives an offset of -2 to 2
            // pixels on each axis.
            p +=  new Vector2(r.Next(shakeStrength) - (shakeStrength / 2), r.Next(shakeStrength) - (shakeStrength / 2));
        }

        public static void TweenTo(Vector2 tar) { targetP = ScreenCenter(tar); }

        public static void MoveTo(Vector2 pos) {p = ScreenCenter(pos); }

        public static void MoveBy(Vector2 pos) { p += pos; }
        public static void MoveBy(float x, float y)
        {
            p.X += x;
            p.Y += y;
        }

        public static float MouseToCamX() { return Input.MouseX() + p.X; }

        public static float MouseToCamY() { return Input.MouseY() + p.Y; }

        public static void Shake(float time)
        {
            // A shorter request never cuts an ongoing shake short; the longer remaining time wins.
            if (time > shakeTime)
                shakeTime = time;
        }

        /// <summary>
        /// Turns a point into the top-left offset that centres it: at 1280x720, (1000, 500) becomes
        /// (360, 140).
        /// </summary>
        private static Vector2 ScreenCenter(Vector2 p) { return p - new Vector2(Settings.ScreenWidth / 2, Settings.ScreenHeight / 2); }

        public static Rectangle RectToCam(Rectangle r) { return new Rectangle(r.X-(int)p.X, r.Y - (int)p.Y, r.Width, r.Height); }

        public static Vector2 Vec2ToCam(Vector2 v) { return v - p; }

        public static Rectangle ScreenRegion()
        {
            return new Rectangle((int)p.X, (int)p.Y, Settings.ScreenWidth, Settings.ScreenHeight);

        }

        private static void ClampCamera()
        {
            // Map size in pixels is tiles times the integer-truncated scale times the tile size; a
            // fractional scale is cut down first.
            int mapW = Settings.TileMapW *(int)(Settings.scale) * Tile.tS;
            int mapH = Settings.TileMapH * (int)(Settings.scale) * Tile.tS;

            // Low edges are clamped before high ones, so on a map smaller than the screen the high
            // clamp wins and p can end up negative.
            if (p.X < 0)
                p.X = 0;
            if (p.Y < 0)
                p.Y = 0;

            if (p.X + Settings.ScreenWidth > mapW)
                p.X = mapW - Settings.ScreenWidth;
            if (p.Y + Settings.ScreenHeight > mapH)
                p.Y = mapH - Settings.ScreenHeight;
        }
    }
}
