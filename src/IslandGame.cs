/*
 * Runs one game session over five stacked levels held in an array indexed by level id, with on
 * pointing at the level the player is in. The constructor fills every slot and builds the HUD
 * buttons; Init then prepares a new world and spawns the player, while LoadGame restores levels
 * and player from the XmlHelper save. Update and Draw pass each frame to the menu, time cycle,
 * current level, player, buttons and screen effect. A level change moves the player entity between
 * levels' entity lists and starts a short fade.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using SurvivalGame.Crafting.ItemWiki;
using SurvivalGame.Entities;
using SurvivalGame.GUI;
using SurvivalGame.Menus;
using SurvivalGame.SaveLoad;
using SurvivalGame.Screens;
using SurvivalGame.TileEngine;
using SurvivalGame.world;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SurvivalGame
{
    public class IslandGame
    {
        static Random r = new Random();
        /// <summary>
        /// Level ids double as array slots in levels, so ids 0 to 4 must stay equal to those
        /// indices; ChangeLevel and FindLevelByID rely on it.
        /// </summary>
        public static byte OVERWORLD = 0;
        public static byte CAVE = 1;
        public static byte CAVE2 = 2;
        public static byte CAVE3 = 3;
        public static byte UNDERWORLD = 4;
        public static byte[] levelOrder = new byte[] { OVERWORLD, CAVE, CAVE2, CAVE3, UNDERWORLD };

        /// <summary>
        /// The 255 entries mark a missing neighbour: MoveUpLevel and MoveDownLevel skip the move
        /// when upto or downto is 255.
        /// </summary>
        public static LevelStruct overworldInfo = new LevelStruct(OVERWORLD, 255, CAVE, "overworld");
        public static LevelStruct cave1Info = new LevelStruct(CAVE, OVERWORLD, CAVE2, "cave level 1");
        public static LevelStruct cave2Info = new LevelStruct(CAVE2, CAVE, CAVE3, "cave level 2");
        public static LevelStruct cave3Info = new LevelStruct(CAVE3, CAVE2, UNDERWORLD, "cave level 3");
        public static LevelStruct underworldInfo = new LevelStruct(UNDERWORLD, CAVE3, 255, "underworld");

        Vector2 bagIconPos = new Vector2(Settings.ScreenWidth / 2 - 300, PlayerEntity.hotbarY + 40);


        private float autoSaveTimer = 0;

        Player player;
        public TimeCycle cycle;
        public Menu activeMenu;
        public GameplayScreen screen;
        public ScreenEffect active;
        UIButton inventoryButton, settingsButton, wikiButton;
        int[,] tiles;
        int w, h;
        Level[] levels = new Level[5];
        /// <summary>
        /// Current level; Update, Draw, SetTile and the clear-tile search act on it, and it stays
        /// null until Init or Load sets it.
        /// </summary>
        Level on;

        public Point playerSpawn;

        /// <summary>
        /// Levels are created but not initialised and the player has no entity yet, so Init or
        /// LoadGame must run before Update or Draw.
        /// </summary>
        public IslandGame()
        {
            w = Settings.TileMapW;
            h = Settings.TileMapH;
            cycle = new TimeCycle();
            activeMenu = null;
            player = new Player();
            SetNullLevels();
            inventoryButton = new UIButton(OpenInventoryMenu, 25, new Vector2(Settings.ScreenWidth - 130, Settings.ScreenHeight - 25)).SetName("道具");
            settingsButton = new UIButton(PauseGame, 27, new Vector2(Settings.ScreenWidth - 30, Settings.ScreenHeight - 25)).SetName("暂停");
            wikiButton = new UIButton(OpenWikiMenu, 122, new Vector2(Settings.ScreenWidth - 80, Settings.ScreenHeight - 25)).SetName("配方书");
            AddScreenEffect(new ScreenEffectFade(200));
        }
        /// <summary>
        /// Fills only empty slots, so calling it again keeps existing levels.
        /// </summary>
        void SetNullLevels()
        {
            if (levels[OVERWORLD] == null) levels[OVERWORLD] = new WorldLevel(this, w, h);
            if (levels[CAVE] == null) levels[CAVE] = new GameLevel(this, w, h, IslandGame.cave1Info.id);
            if (levels[CAVE2] == null) levels[CAVE2] = new GameLevel(this, w, h, IslandGame.cave2Info.id);
            if (levels[CAVE3] == null) levels[CAVE3] = new GameLevel(this, w, h, IslandGame.cave3Info.id);
            if (levels[UNDERWORLD] == null) levels[UNDERWORLD] = new UnderworldLevel(this, w, h);
        }
        public bool GameActive() => screen.screenMan.GameRunning();
        void OpenWikiMenu() => player.playerEntity.TrySetMenu(new WikiMenu(player.playerEntity));

        public void SetScreenRef(GameplayScreen screen) => this.screen = screen;
        void OpenInventoryMenu() => player.playerEntity.OpenCraftMenu(null, 0);
        /// <summary>
        /// Levels are initialised before PlacePortals reads their tiles. SpawnPlayer goes through
        /// ChangeLevel, which removes the entity from the overworld and adds it back through
        /// AddPlayerEntity, which also sets playerPointer and the entity's level.
        /// </summary>
        public void Init()
        {
            foreach (Level l in levels) l.Init();
            tiles = NoiseMap.GetIslandTiles(w, h);
            PlacePortals();
            player.Init(this);
            on = levels[OVERWORLD];
            on.Add(player.playerEntity);
            SetPlayerSpawn(player.playerEntity.FindClearTile());
            player.SpawnPlayer();
            cycle.SetTimeDay();
        }
        public void PauseGame()
        {
            player.playerEntity.l.CloseMenus();
            if (screen != null) screen.Pause();
        }
        /// <summary>
        /// Switches first and then searches the destination level, since the player keeps the same
        /// coordinates and could land on an impassable or liquid tile.
        /// </summary>
        public void MoveUpLevel()
        {
            byte up = on.GetInfo().upto;
            if (up != 255)
            {
                ChangeLevel(up);
                MovePlayerToClearTile();
            }
        }
        /// <summary>
        /// Here the search runs on the current level before the switch, so the player is shifted to
        /// a dry, passable tile and then carried to the same coordinates below.
        /// </summary>
        public void MoveDownLevel()
        {
            byte dest = on.GetInfo().downto;
            if (dest != 255)
            {
                MovePlayerToClearTile();
                ChangeLevel(dest);
            }
        }
        /// <summary>
        /// Scans squares of side 3, 5, up to 255 and moves to the first passable non-liquid tile.
        /// The square is not centred: at (10,10), radius 3 gives x and y 10..12, radius 5 gives
        /// 9..13. If nothing qualifies, the player's own tile becomes air then dirt and the player
        /// stays put.
        /// </summary>
        void MovePlayerToClearTile()
        {
            int px = player.playerEntity.TileX();
            int py = player.playerEntity.TileY();
            int radius = 3;
            while (radius < 256)
            {
                for (int i = 1; i <= radius; i++)
                {
                    for (int j = 1; j <= radius; j++)
                    {
                        int x = i + px - (radius / 2);
                        int y = j + py - (radius / 2);
                        if (on.GetTile(x, y).IsPassable() && !on.GetTile(x, y).IsLiquid())
                        {
                            player.playerEntity.MoveToTileCenter(x, y);
                            return;
                        }
                    }
                }
                radius += 2;
            }
            on.SetTile(px, py, Tile.AIR);
            on.SetTile(px, py, Tile.DIRT);
        }
        /// <summary>
        /// Does nothing on the deepest level. Otherwise writes the tile at the same (x, y) here and
        /// on the level below; SetData stores tier*2 here (tier 2 gives 4) and 1 below. The byte
        /// cast wraps, so tier 130 stores 4.
        /// </summary>
        public void PlaceStairs(int x, int y, int tier, int tile)
        {
            if (on.HasMapBelow())
            {
                SetTile(x, y, Tile.DIRT);
                SetTile(x, y, tile);
                on.tilemap.SetData(x, y, 1, (byte)(tier * 2));
                int downto = on.GetInfo().downto;
                levels[downto].SetTile(x, y, Tile.DIRT);
                levels[downto].SetTile(x, y, tile);
                levels[downto].tilemap.SetData(x, y, 1, 1);
            }
        }
        /// <summary>
        /// An out-of-range or empty slot is ignored rather than throwing.
        /// </summary>
        public void SetTile(int x, int y, int level, int tile)
        {
            if (level >= 0 && level < levels.Count())
                if (levels[level] != null)
                    levels[level].SetTile(x, y, tile);
        }
        /// <summary>
        /// player.Init runs first because Player.Load replaces the entity and stats but reuses the
        /// CraftWiki built in Init.
        /// </summary>
        public void LoadGame()
        {
            activeMenu = null;
            player.Init(this);
            Load();
        }
        public byte GetLevelID() => on.GetInfo().id;
        public void AddPlayerEntity()
        {
            on.entities.Add(player.playerEntity);
            on.playerPointer = player.playerEntity;
            player.playerEntity.SetLevel(on);
        }
        /// <summary>
        /// The debug overlay is cleared and given the version line each frame so its lines don't
        /// pile up. A screen effect is dropped once it sets its remove flag.
        /// </summary>
        public void Update(float seconds)
        {
            DebugMode.i.Clear();
            DebugMode.i.AddLine(Settings._VERSION);
            if (activeMenu != null) activeMenu.Update(seconds);
            cycle.Update(seconds);
            on.Update(seconds);
            player.Update(seconds);
            settingsButton.Update(seconds);
            inventoryButton.Update(seconds);
            wikiButton.Update(seconds);
            if (active != null)
            {
                active.Update(seconds);
                if (active.remove) active = null;
            }
            Camera.Update(seconds);
            // The timer adds up the seconds given to Update. It is reset to 0 after each save,
            // so any time past the limit is lost.
            if (Settings._AUTOSAVE)
            {
                autoSaveTimer += seconds;
                if (autoSaveTimer >= Settings._AUTOSAVETIME)
                {
                    Save();
                    autoSaveTimer = 0;
                }
            }
        }
        public bool AtMaxDepth()
        {
            if (on != null) return !on.HasMapBelow();
            return true;
        }
        /// <summary>
        /// The translucent black rectangle covers the 160 by 55 bottom-right corner where the three
        /// buttons sit, 130, 80 and 30 pixels from the right edge.
        /// </summary>
        public void Draw(SpriteBatch b)
        {
            if (active != null) active.Draw(b);
            on.Draw(b);
            player.Draw(b);

            settingsButton.Draw(b);
            inventoryButton.Draw(b);
            wikiButton.Draw(b);

            if (activeMenu != null) activeMenu.Draw(b);

            b.Draw(Art.i.square, new Rectangle((Settings.ScreenWidth - 160), Settings.ScreenHeight - 55, 160, 55), null, Color.Black * 0.75f, 0, Vector2.Zero, SpriteEffects.None, 0.85f);
            DebugMode.i.Draw(b);

        }
        /// <summary>
        /// Only one effect is held; a new one replaces any still running.
        /// </summary>
        public void AddScreenEffect(ScreenEffect effect) => active = effect;
        /// <summary>
        /// toChange is used directly as an index. The player's position is not touched, so
        /// MoveUpLevel and MoveDownLevel run MovePlayerToClearTile around this call.
        /// </summary>
        public void ChangeLevel(int toChange)
        {
            on.Remove(player.playerEntity);
            on = levels[toChange];
            AddPlayerEntity();
            AddScreenEffect(new ScreenEffectFade(20));
        }
        public void SetPlayerSpawn(Point p) => playerSpawn = p;

        public void SetMenu(Menu m) => activeMenu = m;
        /// <summary>
        /// Divides by tile size times scale; the int cast truncates toward zero, so positions just
        /// left of or above 0 still give tile 0.
        /// </summary>
        public int TileX(float x) => (int)(x / (Tile.tS * Settings.scale));
        public int TileY(float y) => (int)(y / (Tile.tS * Settings.scale));
        public void SetTile(int x, int y, int tileID) => on.SetTile(x, y, tileID);
        public bool HasActiveMenu() => activeMenu != null;
        public void CloseMenu()
        {
            if (activeMenu != null) activeMenu.Close();
            activeMenu = null;
        }

        /// <summary>
        /// Each pass makes 300 random tries and the count is checked only between passes, so 20 or
        /// more portals result. A spot needs a non-mountain cave tile and an overworld tile that is
        /// neither ocean nor water; it gets a down portal on the overworld and an up portal in the
        /// first cave. A spot picked twice counts twice.
        /// </summary>
        public void PlacePortals()
        {
            int placed = 0;
            while (placed < 20)
            {
            for (int i = 0; i < 300; i++)
            {
                int tX = r.Next(w);
                int tY = r.Next(h);
                int type = levels[CAVE].GetTile(tX, tY).type;
                int over = levels[OVERWORLD].GetTile(tX, tY).type;
                if (type != Tile.MOUNTAIN && over != Tile.OCEAN && over != Tile.WATER)
                {
                    levels[OVERWORLD].SetTile(tX, tY, Tile.DIRT);
                    levels[OVERWORLD].SetTile(tX, tY, Tile.PORTALDOWN);
                    levels[CAVE].SetTile(tX, tY, Tile.DIRT);
                    levels[CAVE].SetTile(tX, tY, Tile.PORTALUP);
                    placed++;
                }
            }
            }
        }

        /// <summary>
        /// Unknown ids fall back to slot 0, the overworld.
        /// </summary>
        public int FindLevelByID(byte id)
        {
            for(int i = 0; i < levels.Count();i++) if (levels[i].GetInfo().id == id) return i;
            return 0;
        }
        /// <summary>
        /// Gathers time, save id, every level's map and the player state into one SaveData, writes
        /// it, then blocks the calling thread for 150 ms.
        /// </summary>
        public void Save()
        {
            SaveData data = new SaveData { time = cycle.time, saveID = Settings._SAVEID };
            data.maps = GetMapsData();
            player.Save(data);
            XmlHelper.Save(data);
            Thread.Sleep(150);
        }
        /// <summary>
        /// Array order matters: Load writes maps[i] back into levels[i].
        /// </summary>
        MapSaveData[] GetMapsData()
        {
            MapSaveData[] data = new MapSaveData[levels.Length];
            for (int i = 0; i < levels.Length; i++) data[i] = levels[i].Save();
            return data;
        }
        /// <summary>
        /// AddPlayerEntity runs last because player.Load creates a new PlayerEntity, and that one
        /// must be placed in the level.
        /// </summary>
        public void Load()
        {
            SaveData data = XmlHelper.Load<SaveData>();
            for (int i = 0; i < data.maps.Length; i++) levels[i].Load(data.maps[i]);
            on = levels[FindLevelByID(data.playerData.levelOn)];
            cycle.SetTime(data.time);
            player.Load(data, this);
            AddPlayerEntity();
            Console.WriteLine("Loaded Game");
        }
    }
}
