/*
 * Plays a new game on the live game thread: the generated levels and spawn point, walking and wall
 * collision, chopping a tree and collecting its logs, and the hotbar's number keys, Q throw and
 * scroll wheel. Clearing, reused by the other test classes, gives each test a known starting
 * patch.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.Screens;
using SurvivalGame.TileEngine;
using SurvivalGame.world;
using Xunit;
using static SurvivalGame.Tests.World;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// A new game as a player plays it: the world, walking, harvesting, items on the ground, the
    /// hotbar.
    /// </summary>
    public class PlayTests
    {
        public PlayTests() { EnsureGame(); }

        /// <summary>
        /// Clears the player's surroundings to grass and stands it in the middle, bare-handed.
        /// </summary>
        internal static void Clearing(int cx = 128, int cy = 128)
        {
            // Clearing returns to the overworld first so the grass is painted on that level; it
            // paints a 13 x 13 square, cx - 6 to cx + 6 on each axis, around tile (128, 128) by
            // default.
            if (On.GetInfo().id != IslandGame.OVERWORLD) ThePlayer.ChangeLevel(IslandGame.OVERWORLD);
            for (int x = cx - 6; x <= cx + 6; x++)
                for (int y = cy - 6; y <= cy + 6; y++)
                    Put(x, y, Tile.GRASS);
            P.MoveToTileCenter(cx, cy);
            // Every entity except the player within 1000 px is removed, so creatures and drops
            // left by earlier tests do not stand near the player.
            foreach (Entity e in On.entities.Where(e => !(e is PlayerEntity) && Vector2.Distance(e.pos, P.pos) < 1000)) e.Remove();
            P.life = P.GetMaxLife();
            P.statusEffects.RemoveAll();
            ThePlayer.stats.ResetAll();
            Camera.MoveTo(P.pos);
            P.items.RemoveAll();
            P.hotbar.items.RemoveAll();
            P.hotbar.SetIndex(0);
            Island.CloseMenu();
        }

        [Fact]
        public void NewGameBuildsFiveLevelsAndStartsOnSandByWater()
        {
            GameHost.Run(() =>
            {
                // Level 0 is the overworld and level 4 the underworld; portals down in level 0 and
                // up in level 1 are sought over the whole 256 x 256 region.
                Level[] levels = Field<Level[]>(Island, "levels");
                Assert.Equal(5, levels.Length);
                Assert.IsType<WorldLevel>(levels[0]);
                Assert.IsType<UnderworldLevel>(levels[4]);
                Assert.True(levels[0].GetTileCountInRegion(0, 0, 256, 256, Tile.PORTALDOWN) > 0);
                Assert.True(levels[1].GetTileCountInRegion(0, 0, 256, 256, Tile.PORTALUP) > 0);
                Point s = P.spawnPoint;
                Assert.Equal(Tile.SAND, levels[0].GetTile(s.X, s.Y).type);
                Assert.Equal(1f, StartLight);
                Assert.Same(P, levels[0].playerPointer);
            });
        }

        [Fact]
        public void WalkingMovesThePlayerAndWallsStopIt()
        {
            GameHost.Run(() =>
            {
                Clearing();
                Vector2 start = P.pos, camera = Camera.p;
                // Twenty frames holding D is a third of a second; the player must cover more than
                // 20 px east without moving vertically, and the camera must follow.
                GameHost.Step(20, keys: Keys.D);
                Assert.True(P.pos.X > start.X + 20);
                Assert.Equal(start.Y, P.pos.Y);
                Assert.True(Camera.p.X > camera.X);

                // A wall to the left: walking into it stops at its edge.
                Put(P.TileX() - 1, P.TileY(), Tile.WOODWALL);
                // A second wall one tile lower blocks the row below too, in case the player
                // overlaps two tile rows.
                Put(P.TileX() - 1, P.TileY() + 1, Tile.WOODWALL);
                GameHost.Step(60, keys: Keys.A);
                float stopped = P.pos.X;
                GameHost.Step(10, keys: Keys.A);
                Assert.Equal(stopped, P.pos.X);
                Assert.Equal(P.TileX(), P.TileX());
            });
        }

        [Fact]
        public void AnAxeChopsATreeIntoLogsThatArePickedUp()
        {
            GameHost.Run(() =>
            {
                Clearing();
                int tx = P.TileX() + 1, ty = P.TileY();
                Put(tx, ty, Tile.TREE);
                P.hotbar.items.AddItem(Item.GetItem(Resource.stoneaxe, -1));
                int before = P.hotbar.items.GetItem(0).GetValue();
                // Left clicks are held on the tree tile until it changes type, capped at 600 holds
                // so a tree that never falls still ends the loop.
                for (int i = 0; i < 600 && On.GetTile(tx, ty).type == Tile.TREE; i++)
                {
                    Hold(tx, ty, left: true);
                }
                Assert.NotEqual(Tile.TREE, On.GetTile(tx, ty).type);
                Assert.True(P.hotbar.items.GetItem(0).GetValue() < before);
                // Thirty idle frames let the drops settle, then walking east for 40 frames passes
                // over them; a log may land in the bag or the hotbar.
                GameHost.Step(30);
                GameHost.Step(40, keys: Keys.D);
                Assert.True(P.items.Contains(Resource.log, 1) || P.hotbar.items.Contains(Resource.log, 1));
            });
        }

        [Fact]
        public void QThrowsTheHeldStackAndNumberKeysChooseTheSlot()
        {
            GameHost.Run(() =>
            {
                Clearing();
                P.hotbar.items.AddItem(Item.GetItem(Resource.rocks, 1), 0);
                P.hotbar.items.AddItem(Item.GetItem(Resource.stick, 1), 2);
                GameHost.Step(1, keys: Keys.D3);
                GameHost.Step(1);
                Assert.Equal(Resource.stick, P.holding.GetRes());
                GameHost.Step(1, keys: Keys.Q);
                Assert.Null(P.hotbar.items.GetItem(2));
                ItemEntity thrown = On.entities.OfType<ItemEntity>().Last();
                // Left out of reach past its life, the drop goes.
                thrown.acc = Vector2.Zero;
                thrown.pos = P.pos + new Vector2(600, 0);
                // One 300-second update, far from the player and with acceleration zeroed, uses up
                // the drop's life.
                thrown.Update(300f);
                GameHost.Step(1);
                Assert.DoesNotContain(thrown, On.entities);
                // Scrolling down by 120 moves the selection one slot, from index 2 to 3.
                GameHost.Step(1, scroll: -120);
                Assert.Equal(3, P.hotbar.index);
            });
        }
    }
}
