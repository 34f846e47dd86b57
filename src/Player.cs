/*
 * Links the game session to the player's entity and owns the player-side systems: stats, recipe
 * wiki, discovery notifier and needs UI. The constructor builds only the needs UI, so Init must
 * run before Update or Draw. Init creates everything fresh; Load then replaces the entity and
 * stats from save data but keeps the wiki from Init. Level moves go through IslandGame, and Save
 * and Load copy stats, spawn data and all five inventories to and from SaveData.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using SurvivalGame.Entities;
using SurvivalGame.Entities.Particles;
using SurvivalGame.Crafting.ItemWiki;
using SurvivalGame.SaveLoad;
using SurvivalGame.GUI;
using SurvivalGame.TileEngine;
using Microsoft.Xna.Framework.Input;

namespace SurvivalGame
{
    public class Player
    {
        public PlayerEntity playerEntity;
        public IslandGame level;
        public Statmanager stats;
        public CraftWiki itemWiki;
        public DiscoveryNotifier recipeNotifier;
        NeedsUI needUi;
        public int LevelLastOn;

        /// <summary>
        /// Init replaces this NeedsUI, so it only serves until Init runs.
        /// </summary>
        public Player() => needUi = new NeedsUI(this);

        /// <summary>
        /// Every call discards the previous entity, stats, wiki and UI; the notifier is closed
        /// straight away so it starts closed.
        /// </summary>
        public void Init(IslandGame level)
        {
            this.level = level;
            playerEntity = new PlayerEntity(Vector2.Zero, this);
            stats = new Statmanager(this);
            recipeNotifier = new DiscoveryNotifier();
            itemWiki = new CraftWiki(this);
            needUi = new NeedsUI(this);
            recipeNotifier.Close();
        }
        public void Update(float seconds)
        {
            HandleInput();
            recipeNotifier.Update(seconds);
            stats.Update(seconds);
        }
        public void Draw(SpriteBatch b)
        {
            stats.Draw(b);
            needUi.Draw(b);
            recipeNotifier.Draw(b);
            if (CursorHandler.held != null) CursorHandler.held.Draw(b, Input.MousePos(), 0.83f);
        }

        void HandleInput()
        {
            if (Input.esc.clicked) TryPause();
        }

        /// <summary>
        /// Escape closes any open menu first and pauses only when none is open, so one press does
        /// not do both.
        /// </summary>
        void TryPause()
        {
            if (playerEntity.l.ActiveMenu()) { playerEntity.l.CloseMenus(); return; }
            level.screen.Pause();
        }

        public int CursorXTile() => level.TileX(Camera.MouseToCamX());
        public int CursorYTile() => level.TileY(Camera.MouseToCamY());
        /// <summary>
        /// The index passed in is also the level id, because the two coincide.
        /// </summary>
        public void ChangeLevel(int l)
        {
            level.ChangeLevel(l);
            LevelLastOn = l;
        }
        public void MoveDownLevel() => level.MoveDownLevel();
        public void MoveUpLevel() => level.MoveUpLevel();
        void PlaceTile(int tile) => level.SetTile(CursorXTile(), CursorYTile(), tile);
        public void SpawnPlayer()
        {
            ChangeLevel(IslandGame.OVERWORLD);
            playerEntity.Spawn();
        }
        /// <summary>
        /// The floating text is added to the entity's current level, 30 pixels above its position.
        /// </summary>
        public void AddHunger(int amount)
        {
            Sounds.Sound.apple.Play();
            stats.AddHunger(amount);
            playerEntity.l.Add(new FontParticle(playerEntity.pos + new Vector2(0, -30), "饱食 + " + amount, Color.OliveDrab));
        }
        public int GetEnergyRegen() => playerEntity.gear.GetEnergyRegen();
        /// <summary>
        /// The float cast makes the division fractional: hunger 50 with max 100 gives 0.5.
        /// </summary>
        public float GetHungerPercent() => (float)stats.hunger / stats.max;
        public float GetThirstPercent() => (float)stats.thirst / stats.max;
        public float GetLifePercent() => (float)playerEntity.life / playerEntity.GetMaxLife();
        public float GetHeatPercent() => (float)stats.heat / stats.max;
        public float GetEnergyPercent() => stats.energy / stats.max;
        public bool HasEnergy(int amount) => stats.energy >= amount;
        public void RemoveEnergy(int amount) => stats.TakeEnergy(amount);
        /// <summary>
        /// levelOn is the id of the level the game is on, not LevelLastOn; IslandGame.Load turns it
        /// back into a slot with FindLevelByID.
        /// </summary>
        public void Save(SaveData saveData)
        {
            PlayerSaveData data = new PlayerSaveData
            {
                pos = playerEntity.pos,
                hunger = stats.hunger,
                thirst = stats.thirst,
                life = playerEntity.life,
                heat = stats.heat,
                spawnX = playerEntity.spawnPoint.X,
                spawnY = playerEntity.spawnPoint.Y,
                levelSpawn = playerEntity.spawnLevel,
                levelOn = level.GetLevelID(),
                recipes = itemWiki.GetSaveData()
            };
            saveData.playerData = data;
            saveData.playerInv = playerEntity.items.SaveInventory();
            saveData.playerHotbarInv = playerEntity.hotbar.items.SaveInventory();
            saveData.playerGear = playerEntity.gear.gear.SaveInventory();
            saveData.playerAccs = playerEntity.gear.accs.SaveInventory();
            saveData.playerAmmo = playerEntity.gear.ammoBag.SaveInventory();

        }
        /// <summary>
        /// itemWiki is not rebuilt here, so Init must already have run. The camera is moved to the
        /// restored position so the view starts on the player.
        /// </summary>
        public void Load(SaveData data, IslandGame level)
        {
            playerEntity = new PlayerEntity(Vector2.Zero, this);
            stats = new Statmanager(this);
            stats.hunger = data.playerData.hunger;
            stats.heat = data.playerData.heat;
            stats.thirst = data.playerData.thirst;
            playerEntity.life = data.playerData.life;
            playerEntity.spawnLevel = data.playerData.levelSpawn;
            playerEntity.spawnPoint.X = data.playerData.spawnX;
            playerEntity.spawnPoint.Y = data.playerData.spawnY;
            playerEntity.items.Load(data.playerInv);
            playerEntity.hotbar.items.Load(data.playerHotbarInv);
            playerEntity.pos = data.playerData.pos;
            playerEntity.gear.gear.Load(data.playerGear);
            playerEntity.gear.accs.Load(data.playerAccs);
            playerEntity.gear.ammoBag.Load(data.playerAmmo);
            itemWiki.LoadRecipes(data.playerData.recipes);
            Camera.MoveTo(playerEntity.pos);
        }
    }
}
