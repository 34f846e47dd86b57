using System.Reflection;
using Microsoft.Xna.Framework;
using SurvivalGame.Entities;
using SurvivalGame.Screens;
using SurvivalGame.TileEngine;
using SurvivalGame.world;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// One new game, started from the main menu's 新的游戏 button, shared by the gameplay tests.
    /// </summary>
    public static class World
    {
        public static IslandGame Island;
        public static float StartLight;

        public static void EnsureGame()
        {
            GameHost.Run(() =>
            {
                if (GameHost.Screens.active is GameplayScreen g && g.game == Island && Island != null)
                    return;
                if (Island == null)
                {
                    GameHost.Screens.SetScreen(new MainMenuScreen());
                    GameHost.Step(1, 640, 310);
                    GameHost.Step(1, 640, 310, left: true);
                    GameHost.Step(1, 640, 310);
                    Island = ((GameplayScreen)GameHost.Screens.active).game;
                    StartLight = Island.cycle.GetLight();
                }
                else
                    GameHost.Screens.SetScreen(new GameplayScreen(Island));
            });
        }

        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        public static Player ThePlayer => Field<Player>(Island, "player");
        public static PlayerEntity P => ThePlayer.playerEntity;
        public static Level On => Field<Level>(Island, "on");

        /// <summary>
        /// Mouse position that puts the cursor on the centre of tile (x, y).
        /// </summary>
        public static Point Aim(int x, int y)
        {
            Vector2 c = Tile.GetTileCenter(x, y) - Camera.p;
            return new Point((int)c.X, (int)c.Y);
        }

        /// <summary>
        /// One frame with the cursor on tile (x, y) and the buttons held.
        /// </summary>
        public static void Hold(int x, int y, bool left = false, bool right = false)
        {
            Point m = Aim(x, y);
            GameHost.Step(1, m.X, m.Y, left, right);
        }

        /// <summary>
        /// Puts count of res in hotbar slot 0 and runs a frame, so the player holds it.
        /// </summary>
        public static void Give(Items.Resource res, int count)
        {
            P.hotbar.items.AddItem(Items.Item.GetItem(res, count), 0);
            GameHost.Step(1);
        }

        /// <summary>
        /// One frame with the left button held and the cursor 100 pixels right of the player.
        /// </summary>
        public static void HoldAttack()
        {
            Vector2 m = P.pos - Camera.p + new Vector2(100, 0);
            GameHost.Step(1, (int)m.X, (int)m.Y, left: true);
        }

        /// <summary>
        /// Sets tile (x, y) of the current level, as the game's own map code does.
        /// </summary>
        public static void Put(int x, int y, int tile)
        {
            On.SetTile(x, y, Tile.AIR);
            On.SetTile(x, y, tile);
        }
    }
}
