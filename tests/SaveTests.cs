/*
 * Saves a built-up game through the pause screen and brings it back with Continue from the main
 * menu, then compares the loaded game field by field against what was set; a second test checks
 * that the menu offers no Continue when the save file is absent. SaveFile is the path both tests
 * and the autosave test in SurvivalTests look at.
 */
using System;
using System.IO;
using System.Linq;
using ForsakenIsleAlpha.Screens;
using Microsoft.Xna.Framework;
using SurvivalGame.Crafting.ItemWiki;
using SurvivalGame.Items;
using SurvivalGame.Screens;
using SurvivalGame.TileEngine;
using SurvivalGame.world;
using Xunit;
using static SurvivalGame.Tests.World;

namespace SurvivalGame.Tests
{
    /// <summary>
    /// Saving from the pause screen and 继续游戏 from the main menu, through the Storage stand-in.
    /// </summary>
    public class SaveTests
    {
        public static string SaveFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ForsakenIsle", "ForsakenIsleSave1.dat");


        [Fact]
        public void WithNoSaveTheMenuOffersNoContinue()
        {
            GameHost.Run(() =>
            {
                // The file is deleted before the menu is built and set, so its hasSave flag
                // reflects a folder without a save.
                if (File.Exists(SaveFile)) File.Delete(SaveFile);
                MainMenuScreen menu = new MainMenuScreen();
                GameHost.Screens.SetScreen(menu);
                Assert.False(Field<bool>(menu, "hasSave"));
            });
        }

        [Fact]
        public void ASavedGameIsRestoredByContinue()
        {
            EnsureGame();
            GameHost.Run(() =>
            {
                // Everything below is set on the cave level: a 7 x 7 dirt floor, a wall two tiles
                // east and a chest two tiles west holding 7 flint in slot 3.
                PlayTests.Clearing();
                ThePlayer.ChangeLevel(IslandGame.CAVE);
                int x = P.TileX(), y = P.TileY();
                for (int i = -3; i <= 3; i++)
                    for (int j = -3; j <= 3; j++)
                        Put(x + i, y + j, Tile.DIRT);
                Put(x + 2, y, Tile.WOODWALL);
                Put(x - 2, y, Tile.CHEST);
                ((ContainerTile)On.GetTile(x - 2, y)).inven.AddItem(Item.GetItem(Resource.flint, 7), 3);
                P.life = 70;
                ThePlayer.stats.hunger = 60;
                P.hotbar.items.AddItem(Item.GetItem(Resource.stoneaxe, 40), 2);
                P.items.AddItem(Item.GetItem(Resource.rocks, 9), 5);
                P.items.AddItem(Item.GetItem(Resource.water, 1), 6);
                P.items.AddItem(Item.GetItem(Resource.potionlight, 1), 7);
                P.items.AddItem(Item.GetItem(Resource.ironRing, -1), 8);
                P.gear.gear.AddItem(Item.GetItem(Resource.copperhelm, -1), 0);
                P.gear.ammoBag.AddItem(Item.GetItem(Resource.woodArrow, 4), 1);
                Island.cycle.SetTime(400);
                Vector2 at = P.pos;

                // Escape opens the pause screen; the clicks at y 200 and 290 end on the main menu
                // with a save present, and the one at y 310 continues it.
                GameHost.Step(1, keys: Microsoft.Xna.Framework.Input.Keys.Escape);
                Assert.IsType<PauseScreen>(GameHost.Screens.active);
                GameHost.Click(640, 200);
                GameHost.Click(640, 290);
                MainMenuScreen menu = Assert.IsType<MainMenuScreen>(GameHost.Screens.active);
                Assert.True(Field<bool>(menu, "hasSave"));
                GameHost.Click(640, 310);

                IslandGame loaded = Assert.IsType<GameplayScreen>(GameHost.Screens.active).game;
                // Continue builds a new IslandGame, so the checks read the loaded copy and not the
                // game still held by the tests.
                Assert.NotSame(Island, loaded);
                Level on = Field<Level>(loaded, "on");
                Entities.PlayerEntity p = Field<Player>(loaded, "player").playerEntity;
                Assert.Equal(IslandGame.CAVE, on.GetInfo().id);
                Assert.Equal(at, p.pos);
                Assert.Equal(70, p.life);
                Assert.Equal(60, Field<Player>(loaded, "player").stats.hunger);
                Assert.Equal(40, p.hotbar.items.GetItem(2).GetValue());
                Assert.Equal(9, p.items.GetItem(5).GetValue());
                // Slots 6 to 8 must keep their order of water, potionlight and ironRing.
                Assert.Equal(new[] { Resource.water, Resource.potionlight, Resource.ironRing }, new[] { 6, 7, 8 }.Select(i => p.items.GetItem(i).GetRes()));
                Assert.Equal(Resource.copperhelm, p.gear.gear.GetItem(0).GetRes());
                Assert.Equal(4, p.gear.ammoBag.GetItem(1).GetValue());
                Assert.Equal(Tile.WOODWALL, on.GetTile(x + 2, y).type);
                Assert.Equal(7, ((ContainerTile)on.GetTile(x - 2, y)).inven.GetItem(3).GetValue());
                // The time is compared to 0 decimal places, so 400 must come back as 400 once
                // rounded.
                Assert.Equal(400, loaded.cycle.time, 0);
                Assert.Same(p, on.playerPointer);
                // Stages saved for more recipes than there are now are dropped.
                CraftWiki wiki = Field<Player>(loaded, "player").itemWiki;
                byte[] stages = wiki.GetSaveData();
                // One extra stage byte of 2 is appended; saving again must give back exactly the
                // original bytes.
                wiki.LoadRecipes(stages.Concat(new byte[] { 2 }).ToArray());
                Assert.Equal(stages, wiki.GetSaveData());
                GameHost.Step(2);

                // The original game is put back on screen and on the overworld with its gear
                // emptied, so the following tests run against the same game.
                GameHost.Screens.SetScreen(new GameplayScreen(Island));
                ThePlayer.ChangeLevel(IslandGame.OVERWORLD);
                P.gear.gear.RemoveAll();
                P.gear.ammoBag.RemoveAll();
            });
        }
    }
}
