/*
 * Global static settings read across the game: screen and tile-map size, draw scale, save ids and
 * toggles for lights and autosave.
 */
using Microsoft.Xna.Framework;

namespace SurvivalGame
{
    public class Settings
    {
        public static readonly string _VERSION = "v.0.9.1";
        public static readonly byte _SAVEID = 1;
        public static readonly byte _SAVEIDREQ = 1;
        public static Rectangle GetScreen() => new Rectangle(0, 0, ScreenWidth, ScreenHeight);

        public static int ScreenWidth = 1280, ScreenHeight = 720;
        public static int Monitor_Width = 1, Monitor_Height = 1;
        public static float Soundfx_Level = 1f;
        public static bool _LIGHTS = true;
        public static bool _AUTOSAVE = true;
        /// <summary>
        /// IslandGame gives every one of its five levels this size.
        /// </summary>
        public static int TileMapW = 256, TileMapH = 256;
        /// <summary>
        /// TileX and TileY divide pixel positions by tile size times this factor.
        /// </summary>
        public static float scale = 3f;
        /// <summary>
        /// Compared against the summed seconds passed to IslandGame.Update.
        /// </summary>
        public static float _AUTOSAVETIME = 600;
        public static float _MOBLEVELSTRENGTH = 0.4f;
    }
}
