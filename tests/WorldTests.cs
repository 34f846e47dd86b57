/*
 * The tests drive the shared game from World with simulated mouse frames and check the results
 * through tile types, inventory counts, dropped entities and level ids. Use right-clicks a tile,
 * and HitUntilChanged holds the left button on it until its type changes. Every test shares one
 * static Island, so the constructor restores its gameplay screen and runs PlayTests.Clearing
 * before each test. Tests that leave the overworld return to it, so the next test begins there.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.Menus;
using SurvivalGame.TileEngine;
using Xunit;
using static SurvivalGame.Tests.World;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// Placing, farming, doors, torches, chests and moving between levels, through the player's
    /// own right and left clicks.
    /// </summary>
    public class WorldTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test.
        /// </summary>
        public WorldTests()
        {
            EnsureGame();
            GameHost.Run(() => PlayTests.Clearing());
        }

        /// <summary>
        /// A frame with the right button held, then a frame with no buttons, so each call is one
        /// press followed by a release.
        /// </summary>
        static void Use(int x, int y)
        {
            Hold(x, y, right: true);
            Hold(x, y);
        }

        /// <summary>
        /// Stops as soon as the tile's type differs from type. If it never changes, it gives up
        /// silently after 900 frames and the caller's next assertion fails.
        /// </summary>
        static void HitUntilChanged(int x, int y, int type)
        {
            for (int i = 0; i < 900 && On.GetTile(x, y).type == type; i++)
                Hold(x, y, left: true);
        }

        [Fact]
        public void PlacingAWallUsesOneUpAndAnInvalidTileRefusesIt()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 2, ty = P.TileY();
                Give(Resource.woodenwall, 3);
                Use(tx, ty);
                Assert.Equal(Tile.WOODWALL, On.GetTile(tx, ty).type);
                // The stack of 3 walls drops to 2 after one placement.
                Assert.Equal(2, P.hotbar.items.GetItem(0).GetValue());

                // Water refuses the wall: the tile stays water and the count stays 2.
                Put(tx, ty + 1, Tile.WATER);
                Use(tx, ty + 1);
                Assert.Equal(Tile.WATER, On.GetTile(tx, ty + 1).type);
                Assert.Equal(2, P.hotbar.items.GetItem(0).GetValue());
            });
        }

        [Fact]
        public void AHoeTillsASeedGrowsAndTheRipeCropIsHarvested()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 1, ty = P.TileY();
                Give(Resource.stonehoe, -1);
                HitUntilChanged(tx, ty, Tile.GRASS);
                Assert.Equal(Tile.FARMLAND, On.GetTile(tx, ty).type);

                // Slot 0 is emptied first so the seeds, not the hoe, end up held.
                P.hotbar.items.RemoveAll();
                Give(Resource.wheatseed, 2);
                Use(tx, ty);
                Assert.Equal(Tile.WHEATSAP, On.GetTile(tx, ty).type);
                // Three tilemap updates of 121 each bring the sapling's dataValue to 3, the state
                // the harvest step expects.
                for (int i = 0; i < 3; i++)
                    On.tilemap.Update(121f);
                Assert.Equal(3, On.GetTile(tx, ty).dataValue);

                // An empty hotbar means the left clicks below are made bare-handed.
                P.hotbar.items.RemoveAll();
                HitUntilChanged(tx, ty, Tile.WHEATSAP);
                Assert.Contains(On.entities, e => e is ItemEntity && Field<Item>(e, "item").GetRes() == Resource.wheat);
            });
        }

        [Fact]
        public void TheBucketOnWaterBecomesAWaterBucket()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 1, ty = P.TileY();
                Put(tx, ty, Tile.WATER);
                Give(Resource.woodbucket, 1);
                Use(tx, ty);
                // The filled bucket may land in either the bag or the hotbar, so both are
                // accepted.
                Assert.True(P.items.Contains(Resource.woodbucketwater, 1) || P.hotbar.items.Contains(Resource.woodbucketwater, 1));
                Assert.False(P.hotbar.items.Contains(Resource.woodbucket, 1));
            });
        }

        [Fact]
        public void DoorsOpenAndCloseOnRightClick()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 2, ty = P.TileY();
                Give(Resource.wooddoor, 1);
                Use(tx, ty);
                // Each Use toggles the placed door: first closed, then open, then closed again.
                Assert.False(On.GetTile(tx, ty).IsPassable());
                Use(tx, ty);
                Assert.True(On.GetTile(tx, ty).IsPassable());
                Use(tx, ty);
                Assert.False(On.GetTile(tx, ty).IsPassable());
            });
        }

        [Fact]
        public void ATorchLightsTheDarkCaveAroundItAndACampfireBurnsOut()
        {
            GameHost.Run(() =>
            {
                ThePlayer.ChangeLevel(IslandGame.CAVE);
                int tx = P.TileX() + 2, ty = P.TileY();
                // Fills 25 columns (tx-16 to tx+8) by 17 rows with dirt, so both the torch tile
                // and the tile 10 to its left are plain ground.
                for (int x = tx - 16; x <= tx + 8; x++)
                    for (int y = ty - 8; y <= ty + 8; y++)
                        Put(x, y, Tile.DIRT);
                GameHost.Step(1);
                Give(Resource.torch, 1);
                Use(tx, ty);
                // Two frames pass before the light values are read.
                GameHost.Step(2);
                // GetTileLight gives the darkness drawn over a tile.
                Assert.IsType<TorchTile>(On.GetTile(tx, ty));
                Assert.Null(P.holding);
                Assert.True(On.GetTileLight(tx, ty) < 0.5f);
                Assert.Equal(1f, On.GetTileLight(tx - 10, ty));

                // Set twice, the fire still burns down once per update.
                Put(tx, ty + 2, Tile.CAMPFIRE);
                On.SetTile(tx, ty + 2, Tile.CAMPFIRE);
                // After 61 the campfire is still there. After a further 60 (121 in total) it has
                // gone, which shows the second SetTile did not double the burn-down.
                On.tilemap.Update(61f);
                Assert.Equal(Tile.CAMPFIRE, On.GetTile(tx, ty + 2).type);
                On.tilemap.Update(60f);
                Assert.NotEqual(Tile.CAMPFIRE, On.GetTile(tx, ty + 2).type);
                // Returning to the overworld keeps the shared game where the other tests expect
                // it.
                ThePlayer.ChangeLevel(IslandGame.OVERWORLD);
            });
        }

        [Fact]
        public void AMapWiderThanTallIsGeneratedFloodedSavedAndLoadedWhole()
        {
            GameHost.Run(() =>
            {
                // Island tiles 256 wide by 32 tall are generated five times. The results are
                // discarded, so only a throw would fail here.
                for (int i = 0; i < 5; i++)
                    world.NoiseMap.GetIslandTiles(256, 32);
                // Cell (11, 4) is the last one in both directions of a 12 by 5 map, so swapped
                // width and height would break the SetTile, flood, save or load steps.
                TileMap map = new TileMap(12, 5, On), copy = new TileMap(12, 5, On);
                map.biomeGrid = new byte[12, 5];
                map.biomeGrid[11, 4] = 7;
                map.SetTile(11, 4, Tile.SAND);
                // A lone sand tile floods to a count of 1, well under the limit of 10.
                Assert.Equal(1, map.FloodCount(11, 4, Tile.SAND, 10));
                copy.Load(map.Save());
                Assert.Equal(Tile.SAND, copy.GetTile(11, 4).type);
                Assert.Equal(7, copy.GetBiome(11, 4));
            });
        }

        [Fact]
        public void AChestOpensItsItemsMoveBothWaysAndBreakingItThrowsThemOut()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 2, ty = P.TileY();
                Give(Resource.chest, 1);
                Use(tx, ty);
                ContainerTile chest = Assert.IsType<ContainerTile>(On.GetTile(tx, ty));
                chest.inven.AddItem(Item.GetItem(Resource.flint, 2), 0);
                Use(tx, ty);
                Assert.IsType<ChestMenu>(Island.activeMenu);
                // Screen points (776, 252) and (283, 252). Each gets a hover frame and then a
                // click frame: the first picks up the flint from chest slot 0, the second drops it
                // into bag slot 0.
                Point slot = new Point(740 + 36, 216 + 36), bag = new Point(247 + 36, 216 + 36);
                foreach (Point p in new[] { slot, bag })
                {
                    GameHost.Step(1, p.X, p.Y);
                    GameHost.Step(1, p.X, p.Y, left: true);
                }
                Assert.Null(chest.inven.GetItem(0));
                Assert.Equal(Resource.flint, P.items.GetItem(0).GetRes());
                // The menu is closed so the following left clicks reach the world again.
                Island.CloseMenu();

                chest.inven.AddItem(Item.GetItem(Resource.rocks, 4), 3);
                HitUntilChanged(tx, ty, Tile.CHEST);
                Assert.Contains(On.entities, e => e is ItemEntity && Field<Item>(e, "item").GetRes() == Resource.rocks);
            });
        }

        [Fact]
        public void ChestsSpawnedInTheWorldHoldLoot()
        {
            GameHost.Run(() =>
            {
                int full = 0;
                for (int x = 0; x < 256; x++)
                    for (int y = 0; y < 256; y++)
                        if (On.GetTile(x, y) is ContainerTile c && c.inven.Amount() > 0) full++;
                Assert.True(full > 0);
            });
        }

        [Fact]
        public void PortalsStairsAndTheRopeMoveThePlayerBetweenLevels()
        {
            GameHost.Run(() =>
            {
                int tx = P.TileX() + 1, ty = P.TileY();
                Put(tx, ty, Tile.PORTALDOWN);
                Use(tx, ty);
                Assert.Equal(IslandGame.CAVE, On.GetInfo().id);
                // The player has moved to a new level, so its tile position is read again.
                Put(P.TileX() + 1, P.TileY(), Tile.PORTALUP);
                Use(P.TileX() + 1, P.TileY());
                Assert.Equal(IslandGame.OVERWORLD, On.GetInfo().id);

                // tx is recomputed after the clearing, while ty keeps its earlier value.
                PlayTests.Clearing();
                tx = P.TileX() + 1;
                Give(Resource.stairs, 1);
                Use(tx, ty);
                Assert.Equal(Tile.STAIRS, On.GetTile(tx, ty).type);
                Use(tx, ty);
                Assert.Equal(IslandGame.CAVE, On.GetInfo().id);
                // The cave has a matching stairs tile at the same coordinates, which takes the
                // player back up.
                Assert.Equal(Tile.STAIRS, On.GetTile(tx, ty).type);
                Use(tx, ty);
                Assert.Equal(IslandGame.OVERWORLD, On.GetInfo().id);

                Use(tx, ty);
                Assert.Equal(IslandGame.CAVE, On.GetInfo().id);
                P.hotbar.items.RemoveAll();
                Give(Resource.rope, 1);
                // The rope is used on the tile just below the player while in the cave.
                Use(P.TileX(), P.TileY() + 1);
                Assert.Equal(IslandGame.OVERWORLD, On.GetInfo().id);
            });
        }
    }
}
