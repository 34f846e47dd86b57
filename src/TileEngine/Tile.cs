using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using SurvivalGame.world;
using SurvivalGame.Entities;
using SurvivalGame.Items;
using SurvivalGame.Sounds;
using SurvivalGame.Crafting;

namespace SurvivalGame.TileEngine
{
    // Represents one square on the grid
    public class Tile
    {
        #region constructor

        #region variables
        // (X, Y) is the tile index on the grid
        // NOT the position
        public int x;
        /// <summary>
        /// y also sets the draw depth in the constructor, so moving a tile's y afterwards leaves
        /// depth stale.
        /// </summary>
        public int y;

        // the various sprites that the tile might have
        public int[] dataSprites;

        // the type of this tile
        public int type;
        // the layer that this tile is on (0 = far, 1 = base, 2 = near)
        public int layer;

        // the health of the tile
        public int health;

        // the base sprite of the tile
        public int sprite;

        // tracks the width and height of this tile
        // can be up to 4x4.  The origin is always in the top left
        // large tiles (w/h > 1) usually only use the map layer of the origin
        // but use the other layers elsewhere
        public int w = 1, h = 1;

        // defines the characteristics of this tile
        public TileInfo info = infoFloor;

        // the sound that happens when walking on this tile
        public Sound walksound = Sound.footgrass;

        // shows whether a mapped tile behind this one blocks light
        public bool blocksLight;

        // this exists to show whether or not the tile has been modified
        // for the sake of the rendered variety
        // if this value is under zero, it needs to be updated again
        public byte dataValue;

        // whether or not the tile updates
        public bool updates;

        // whether the player can use it
        public bool useable;

        /// <summary>
        /// Set once in the constructor from y and layer.
        /// </summary>
        protected float depth;

        // used for generating loot when broken
        protected TileDrop drop;

        // alternate way of dealing with drops
        protected Resource self;

        // 16x16 square
        public static int tS = 16;

        /// <summary>
        /// A single shared generator is used for all tiles. Random instances created close together
        /// from the default seed can give the same sequence.
        /// </summary>
        protected static Random r = new Random();

        /// <summary>
        /// Argument order is x, y, type, hp, update, layer, sprite. x and y are grid indices, and
        /// hp is the number of damage points taken before OnDie.
        /// </summary>
        public Tile(int x, int y, int type, int hp, bool update, int layer, int sprite)
        {
            // set the sprite on the tilesheet that will be used to render this tile
            this.sprite = sprite;

            // set the health of the tile (it can have different
            // values for different types of tiles, like if a
            // tree is more resilient than a piece of grass)
            this.health = hp;

            // set the (X,Y) position on the tile-grid
            this.x = x;
            this.y = y;

            // initialize the type value
            this.type = type;

            // set the update variable to our input value
            // (some tiles do not update, and want to skip
            // the cricial code that happens during tile updates)
            this.updates = update;

            // Layer also selects the death tile when there is no drop table: layer 1 gives AIR,
            // others give DIRT.
            this.layer = layer;

            // This starts with just the base sprite, so GetDataSprite works before SetDataSprites
            // is ever called.
            this.dataSprites = new int[]{ sprite };

            // The row dominates the depth and the layer only breaks ties within one row. For
            // example, y = 128 on layer 2 gives 0.5 + 0.000002 = 0.500002. Rows past 256 give
            // values above 1.
            depth = (this.y / 256f) + layer * 0.000001f; // unimportant number but it works
        }
        #endregion
        #endregion

        #region fields and setters

        /// <summary>
        /// Each setter returns this, so the factory below can chain them onto a freshly built tile.
        /// </summary>
        public Tile SetInfo(TileInfo info)
        {
            this.info = info;
            return this;
        }

        public Tile SetWalkSound(Sound s)
        {
            walksound = s;
            return this;
        }

        public Tile SetDrop(TileDrop drop)
        {
            this.drop = drop;
            return this;
        }
        /// <summary>
        /// This overload fills a separate field from the TileDrop one. It is used only when no drop
        /// table is set.
        /// </summary>
        public Tile SetDrop(Resource self)
        {
            this.self = self;
            return this;
        }
        #endregion

        #region base implementation methods

        /// <summary>
        /// This sets the field that the virtual BlocksLight returns by default. Subclasses may
        /// override BlocksLight and ignore it.
        /// </summary>
        public Tile BlockLight()
        {
            blocksLight = true;
            return this;
        }

        public virtual bool BlocksLight()
        {
            return blocksLight;
        }

        public virtual void TouchedByPlayer(PlayerEntity p)
        {
            // Empty Statement
        }

        #endregion

        #region tile interaction methods

        // whether or not the tile can be hit with a certain item
        public bool CanHit(Item i)
        {
            // A drop table takes precedence over a self resource. With no table but a self
            // resource set, any item can hit, including a null one. With neither set, the tile can
            // never be hit.
            if (drop == null & self == null) return false;
            if (drop == null & self != null) return true;
            return drop.CanHit(i);
        }

        // how much damage the tile item tile takes from an item
        public int GetItemDamage(Item i)
        {
            // With no drop table, or no item (bare hands), every hit deals exactly 1 damage.
            if (drop == null || i == null) return 1;
            else return drop.ItemDamage(i);
        }

        public virtual void Update(TileMap tm, float seconds)
        {

        }

        public virtual void Draw(SpriteBatch b, TileLayer tm)
        {
            // Empty Statement
        }

        // defines what happens when an item hits the tile
        // it does damage depending on the item and the tile,
        // creates particles for feedback, and eventually kills the tile
        public virtual void Hit(Level l, int damage, Item i)
        {
            Sounds.Sound.swing.Play();

            // Ten particles spawn on every hit, including the killing hit, before the health
            // check. Each velocity component is (r.Next(20) - 10) / 10, which lies in [-1.0, 0.9].
            for (int j = 0; j < 10; j++)
            {
                l.Add(new Particle(
                    l.GetTileCenter(x, y),
                    new Vector2((r.Next(20) - 10.0f) / 10.0f, (r.Next(20) - 10.0f) / 10.0f),
                    8 + r.Next(2),
                    16 + r.Next(12)
                ));
            }
            // The killing hit calls OnDie and returns without lowering health. A tile's health is
            // never set to zero or below here. With health 5 and damage 3, health becomes 2. A
            // second hit of 3 then kills it.
            if (this.health - damage <= 0)
            {
                OnDie(l, i);
                return;
            }

            health -= damage;
        }

        /// <summary>
        /// The order matters. Remove first puts AIR into the tile map. Then loot is spawned at this
        /// tile's centre. Then the level gets the replacement id, which comes from this object's
        /// own drop after it has left the map.
        /// </summary>
        public virtual void OnDie(Level l, Item i)
        {
            // Remove takes l.tilemap, while the final tile goes through l.SetTile. Both target the
            // same x, y.
            Remove(l.tilemap);
            AddLoot(l, i);
            l.SetTile(x, y, GetDeathTile(i));
        }

        // Drops self if no drop. Warning: Losing item sorting
        public void AddLoot(Level l, Item item)
        {
            // The drop table wins when both are set. The self resource then never drops. A self
            // resource drops as a single item, while a table can yield any number of
            // ResourceItems, all at the same tile centre.
            if (drop == null)
            {
                if (this.self == null)
                {
                    return;
                }

                l.Add(new ItemEntity(Item.GetItem(self, 1), l.GetTileCenter(x, y)));
            }
            else
            {
                List<Resource> dropped = drop.GetDrops(item);

                foreach (Resource res in dropped)
                {
                    l.Add(new ItemEntity(new ResourceItem(res), l.GetTileCenter(x, y)));
                }
            }
        }

        // defines what tile should replace this one after it's destroyed
        public int GetDeathTile(Item i)
        {
            // Tiles without a drop table leave AIR behind on layer 1 and DIRT on every other
            // layer. Otherwise the table decides, based on the item used.
            if (drop == null)
            {
                if (layer == 1) return AIR;
                else return DIRT;
            }
            else return drop.DeathTile(i);
        }

        // draws the little corner tiles for transitioning between tiles
        // (there are 16, and we use 2x2 parts of them
        // on the current tile, and 2x2 on the adjacent tile)
        public void DrawTransition(SpriteBatch b, int x, int y, int c, int s)
        {
            // put in a little temp variables
            int scale = (int)Settings.scale;
            // Corner c runs 0 to 3 in reading order. c % 2 picks the left or right half-tile and c
            // / 2 picks the top or bottom. For c = 3 the offset is (8, 8), so at tile x = 3 it
            // draws at 3*16 + 8 = 56 in unscaled pixels.
            int ox = (c % 2) * (Tile.tS / 2); // the offset
            int oy = (c / 2) * (Tile.tS / 2); // the offset
            // These are unscaled world pixels, not tile indices. They are multiplied by scale and
            // shifted by the camera only when the rectangle is built.
            int xTo = x * tS + ox; // the x tile to draw at
            int yTo = y * tS + oy; // the y tile to draw at

            // compute what the depth is based on the position of the tile
            float globalY = this.y * tS * Settings.scale;
            // The depth comes from this tile's own row, not from the x, y passed in. So every
            // corner drawn for one tile shares one depth. The division runs left to right:
            // ((globalY - camera Y) / ScreenHeight) / 2.
            float offsetY = (globalY - Camera.p.Y) / Settings.ScreenHeight / 2;
            // Each layer step adds 0.05 here, far more than the 0.000001 used for the stored depth
            // field. This lets near-layer transitions sort over base-layer ones on screen.
            float depth = offsetY + layer * 0.05f;

            // draw the transition tiles with a very small offset
            // so that the top one doesn't cover the tile wholly
            SpriteSheet.tiles.Draw(b,
                // from the sprite sheet grab the sprite at this value
                s,
                // draw at this position
                new Rectangle(
                    xTo * scale - (int)Camera.p.X, yTo * scale - (int)Camera.p.Y,
                    (Tile.tS / 2) * scale, (Tile.tS / 2) * scale
                ),
                // send a different value through for our new depth calculation
                depth + 0.1f
            );
        }

        #endregion

        #region helper/utility methods
        /// <summary>
        /// The float scale is truncated to an int before multiplying, so a fractional scale snaps
        /// down. With scale 2 one tile is 32 pixels, and tile (3, 0) has its centre at (3*32 + 16,
        /// 16) = (112, 16).
        /// </summary>
        public static Vector2 GetTileCenter(int x, int y)
        {
            int scale = tS * (int)Settings.scale;
            return new Vector2(x * scale + scale / 2, y * scale + scale / 2);
        }

        /// <summary>
        /// Returns true if you can place a tile down here
        /// </summary>
        /// <param name="t">The tile to be placed and tested</param>
        /// <returns></returns>
        public virtual bool CanPlace(Tile t)
        {
            return true;
        }

        #endregion

        #region overwriteables

        // called when the player "uses" an item
        /// <summary>
        /// this happens when an item is USED (not mined, not attacked, but just used)
        /// Called when the player interacts with this tile using an item
        /// e.g. open a door
        /// </summary>
        /// <param name="i">item used</param>
        /// <param name="p">player using the item</param>
        public virtual void InteractOn(Item i, PlayerEntity p, Level l)
        {
            // The item's own use action runs only when the tile itself is not useable and an item
            // is held. With an empty hand nothing happens here.
            if (!useable && i != null)
                i.InteractOn(l, this, p);
        }

        /// <summary>
        /// Called when the player attacks this tile directly with a specific item
        /// </summary>
        /// <param name="i">item player attacked with</param>
        /// <param name="p">player using the item</param>
        public virtual void AttackOn(Item i, PlayerEntity p, Level l)
        {
            // The item is told it was used to attack even when this tile cannot be hit by it.
            if (i != null) i.OnAttackWith();
            // Damage is looked up only after CanHit passes. A null item can still reach Hit
            // through a self-resource drop.
            if (CanHit(i)) Hit(l, GetItemDamage(i), i);
        }

        /// <summary>
        /// returns whether or not an entity can walk on this tile
        /// </summary>
        public virtual bool IsPassable()
        {
            return info.passable;
        }

        /// <summary>
        /// returns whether or not an entity can swim on this tile
        /// </summary>
        public virtual bool IsLiquid()
        {
            return info.isLiquid;
        }

        /// <summary>
        /// returns whether or not an entity can enter
        /// </summary>
        /// <param name="e">Entity to test for</param>
        public virtual bool CanPass(Entity e)
        {
            return true;
        }

        /// <summary>
        /// Returns true if this tile connects to the specified tile.
        /// </summary>
        /// <param name="t">Tile to test for</param>
        /// <returns></returns>
        public virtual bool ConnectsTo(Tile t)
        {
            return false;
        }
        // called when something destroys its center
        public virtual void Break(TileMap tm)
        {
            // Empty Statement
        }

        // called just before this tile is destroyed
        public virtual void Remove(TileMap tm)
        {
            // This only clears the map square to AIR. Loot and the final replacement tile are left
            // to the caller, as in OnDie.
            tm.SetTile(x, y, Tile.AIR);
        }
        #endregion
        #region misc

        /// <summary>
        /// Slot 0 always holds the base sprite, so the given sprites start at slot 1. For example,
        /// sprite 1680 with {1682, 1682, 1686} gives [1680, 1682, 1682, 1686]. Call it after the
        /// constructor so the base sprite is in place. It replaces whatever dataSprites held
        /// before.
        /// </summary>
        public Tile SetDataSprites(int[] sprites)
        {
            dataSprites = new int[sprites.Length + 1];
            dataSprites[0] = sprite;
            for (int t = 0; t < dataSprites.Length - 1; t++)
                dataSprites[t + 1] = sprites[t];
            return this;
        }

        // returns the sprite after mod has been applied
        public int GetDataSprite()
        {
            // dataValue indexes dataSprites directly. A value of 0 or any value at or past the
            // array's end yields the base sprite. With the four-entry example above, 3 gives 1686
            // and 4 gives 1680. A fresh tile has a one-entry array, so every value shows the base
            // sprite.
            if (dataValue >= dataSprites.Length) return dataSprites[0];
            else return dataSprites[dataValue];
        }

        /// <summary>
        /// Works out a sprite offset for one quarter (c = 0..3) of the tile from which of the eight
        /// neighbours this tile connects to. Any other c gives 0. All eight neighbour lookups run
        /// on every call, whatever the corner.
        /// </summary>
        public int GetMod(int x, int y, int c, TileLayer tm)
        {
            bool up = ConnectsTo(tm.GetTile(x, y - 1));
            bool left = ConnectsTo(tm.GetTile(x - 1, y));
            bool right = ConnectsTo(tm.GetTile(x + 1, y));
            bool down = ConnectsTo(tm.GetTile(x, y + 1));
            bool upRight = ConnectsTo(tm.GetTile(x + 1, y - 1));
            bool upLeft = ConnectsTo(tm.GetTile(x - 1, y - 1));
            bool downRight = ConnectsTo(tm.GetTile(x + 1, y + 1));
            bool downLeft = ConnectsTo(tm.GetTile(x - 1, y + 1));

            // Each corner looks only at its two edge neighbours and the diagonal between them. The
            // large extra term is added only when both edges connect but the diagonal does not.
            // For example, c = 0 with above and left connected and up-left not connected gives 20
            // + 1 + 44 = 65. With the up-left diagonal also connected it gives 21.
            if (c == 0)
                return (up ? 20 : 0) + (left ? 1 : 0)
                    + ((!upLeft && left && up) ? 44 : 0);
            else if (c == 1)
                return (up ? 20 : 0) + (right ? -1 : 0)
                    + ((!upRight && right && up) ? 42 : 0);
            else if (c == 2)
                return (left ? 1 : 0) + (down ? -20 : 0)
                    + ((!downLeft && left && down) ? 4 : 0);
            else if (c == 3)
                return (right ? -1 : 0) + (down ? -20 : 0)
                    + ((!downRight && right && down) ? 2 : 0);
            else
                return 0;
        }

        // A getter for the rectangle bounds of a tile
        public static Rectangle TileBounds(int x, int y)
        {
            // This uses the same truncated scale as GetTileCenter, so bounds and centre agree. At
            // scale 2, tile (1, 2) covers (32, 64, 32, 32).
            return new Rectangle(x * tS * (int)Settings.scale, y * tS * (int)Settings.scale, tS * (int)Settings.scale, tS * (int)Settings.scale);
        }

        /// <summary>
        /// The range rule belongs to the player entity. The tile only supplies its grid index.
        /// </summary>
        public bool PlayerInRange(PlayerEntity p)
        {
            return p.TileInRange(x, y);
        }
        #endregion

        #region GetTile shtuffs
        // generates tiles based on the values set in the map file
        // these ids are temporary so that I don't have to open up the
        // map file every time I want to change a tile e_e
        public static int
            GRASS = 1,
            DIRT = 2,
            STICK = 3,
            AIR = 4,
            TREE = 5,
            WATER = 6,
            SAND = 7,
            FLINT = 8,
            CAMPFIRE = 9,
            FARMLAND = 10,
            WHEAT = 11,
            ROCK = 12,
            STONE = 13,
            CONCH = 14,
            WOODFENCE = 15,
            BERRYBUSH = 16,
            TESTPLANT = 17,
            WOODWALL = 18,
            HOLE = 19,
            SMALLCRATE = 20,
            GRAVEL = 21,
            MOUNTAIN = 22,
            OCEAN = 23,
            FIBER = 24,
            LONGGRASS = 25,
            WHEATSAP = 26,
            TREESAP = 27,
            ANVIL = 28,
            FURNACE = 29,
            WORKBENCH = 30,
            IRONVEIN = 31,
            COALVEIN = 32,
            PORTALDOWN = 33,
            PORTALUP = 34,
            FIREPIT = 35,
            TORCH = 36,
            CRATE = 37,
            BERRYSAP = 38,
            CARROT = 39,
            WOODFLOOR = 40,
            PINEAPPLESAP = 41,
            PINEAPPLEGROWN = 42,
            LEAFDIRT = 43,
            CHEST = 44,
            OVEN = 45,
            MILL = 46,
            SPINNINGWHEEL = 47,
            LATHE = 48,
            MUSHROOMRED = 49,
            ROOT = 50,
            SANDGRASS = 51,
            CLAY = 52,
            BRICKWALL = 53,
            MASONBLOCK = 54,
            DIRTWALL = 55,
            SKULL = 56,
            CARROTSAP = 57,
            COPPERORE = 58,
            GEMCUTTER = 59,
            SAPPHIRE = 60,
            ALCHEMYTABLE = 61,
            KITCHEN = 62,
            COOKINGCAULDRON = 63,
            GLOWBULB = 64,
            STICKCHEST = 65,
            BARKCHEST = 66,
            SUGARCANE = 67,
            SACK = 68,
            TOMATOSAP = 69,
            TOMATO = 70,
            TANNINGRACK = 71,
            FLOWER = 72,
            SEAWEED = 73,
            STONEWALL = 74,
            STONEFLOOR = 75,
            STICKFENCE = 76,
            BOOKCASE = 77,
            HEDGE = 78,
            STAIRS = 79,
            STAIRSUP = 80,
            CRYPTFLOOR = 81,
            CRYPTWALL = 82,
            CRYPTWATER = 83,
            MUSHROOMBROWN = 84,
            BRAZIER = 85,
            CANDLE = 86,
            ORANGEBUSH = 87,
            WEB = 89,
            CAVEFLOOR = 90,
            CAVEWALL = 91,
            CAVEHOLE = 92,
            DARKDIRT = 93,
            ROCKFLOOR = 94,
            IRONSTAIRS = 95,
            GOLDVEIN = 96,
            AZURITEVEIN = 97,
            BONEPILE = 98,
            BONEFLOOR = 99,
            RUBY = 100,
            EMERALD = 101,
            AMBER = 102,
            CURSEDVEIN = 103,
            BONETABLE = 104,
            BONEANVIL = 105,
            GOLDSTAIRS = 106,
            BONESTAIRS = 107,
            GRASSGRAY = 109,
            SWAMPWATER = 110,
            SWAMPGRASS = 111,
            SWAMPLILY = 112,
            SWAMPROOT = 113,
            SWAMPLOG = 114,
            SWAMPREEDS = 115,
            MINEWALL = 120,
            PLANKDEBRIS = 121,
            TEMPLEWALL = 122,
            TEMPLEWATER = 123,
            TEMPLERUBBLE = 124,
            GSWAMPSAND = 130,
            GSWAMPWATER = 131,
            GSWAMPSTONE = 132,
            GSWAMPMITE = 133,
            GSWAMPSHROOMLRG = 134,
            GSWAMPSHROOMMED = 135,
            GSWAMPSHROOMSML = 136,
            GMUSHROOMWALL = 137,
            HELLFLOOR = 140,
            LAVA = 141,
            HELLDWALL = 142,
            HELLDFLOOR = 143,
            HELLDLAVA = 144,
            BOOKWALL = 150,
            REDCARPET = 151,
            STONEFLOORTILED = 152,
            BOOKPILE = 153,
            FLAX = 154,
            BONECHEST = 160,
            WEBCHEST = 161,
            AZTECCHEST = 162,
            MUSHROOMCHEST = 163,
            WOODDOOR = 164,
            SPIDERSPAWNER = 170,
            CHICKENSPAWNER = 171,
            TRIBESPAWNER = 172;


        /// <summary>
        /// Maps a numeric id to a new tile at grid (x, y). Every call builds a fresh object, so
        /// tiles never share state. Ids with no branch, such as 88, 108 or 116 to 119, return null,
        /// and callers must handle that.
        /// </summary>
        public static Tile GetTile(int id, int x, int y)
        {
            // The first branch to match wins. Two constants with the same value would make the
            // later branch unreachable, so new ids must be unique.
            if (id == GRASS) return new TransitionResourceTile(x, y, id, 0, 1, 0, true, false).SetDrop(TileDrop.grass);
            else if (id == GRAVEL) return new TransitionResourceTile(x, y, id, 0, 2, 246, true, false).SetDrop(TileDrop.gravel);
            else if (id == DIRT) return new TransitionResourceTile(x, y, id, 0, 3, 4, false, false).SetDrop(TileDrop.dirt);
            else if (id == STICK) return new ResourceTile(x, y, id, 1, 82, false).SetDrop(TileDrop.stick);
            else if (id == AIR) return new AirTile(x, y, id, 1, false);
            else if (id == TREE) return new LargeResourceTile(x, y, id, 12, 124, false).SetDrop(TileDrop.tree).SetInfo(infoWall);
            else if (id == WATER) return new WaterTile(x, y, id, 1, false).SetInfo(infoShallowWater).SetWalkSound(Sound.footstepwater);
            else if (id == SAND) return new TransitionResourceTile(x, y, id, 0, 3, 12, true, false).SetDrop(TileDrop.sand);
            else if (id == FLINT) return new ResourceTile(x, y, id, 1, 86, false).SetDrop(TileDrop.flint);
            else if (id == CAMPFIRE) return new FireTableTile(x, y, id, 5, 176, Craft.fireRecipes, true, 120f, 10).SetDrop(TileDrop.ashes);
            else if (id == ANVIL) return new TableTile(x, y, id, 8, 324, Craft.anvilRecipes, true, 4).SetInfo(infoWall).SetDrop(TileDrop.anvil);
            else if (id == FURNACE) return new TableTile(x, y, id, 8, 330, Craft.furnaceRecipes, true, 8).SetParticle(Particle.smoke).SetInfo(infoWall).SetDrop(TileDrop.furnace);
            else if (id == WORKBENCH) return new TableTile(x, y, id, 5, 126, Craft.workbenchRecipes, true, 1).SetDrop(TileDrop.workbench).SetInfo(infoWall);
            else if (id == FARMLAND) return new FarmlandTile(x, y, id, 1, false).SetDrop(TileDrop.dirt);
            else if (id == WHEATSAP) return new CropTile(x, y, id, 1680, 480f, Resource.wheat).SetDataSprites(new int[] { 1682, 1682, 1686 }).SetDrop(Resource.wheatseed);
            else if (id == TREESAP) return new PlantTile(x, y, id, 1, 80, true, TREE, 420f).SetDrop(TileDrop.treesap);
            else if (id == WHEAT) return new TransitionResourceTile(x, y, id, 1, 1, 240, true, false).SetDrop(TileDrop.wheat);
            else if (id == ROCK) return new ResourceTile(x, y, id, 1, 10, false).SetDrop(TileDrop.rock);
            else if (id == STONE) return new ResourceTile(x, y, id, 5, 16, false).SetDrop(TileDrop.stone).SetInfo(infoWall);
            else if (id == CONCH) return new ResourceTile(x, y, id, 3, 252, false).SetDrop(TileDrop.shell).SetInfo(infoWall);
            else if (id == BERRYBUSH) return new ResourceTile(x, y, id, 2, 88, false).SetDrop(TileDrop.berrybush).SetInfo(infoWall);
            else if (id == WOODFENCE) return new WallTile(x, y, id, 4, 320, false).SetInfo(infoWall).SetDrop(TileDrop.fence);
            else if (id == WOODWALL) return new WallTile(x, y, id, 4, 326, false).SetInfo(infoWall).SetDrop(TileDrop.woodwall);
            else if (id == TESTPLANT) return new TransitionTile(x, y, id, 1, 160, 1, false).SetDrop(TileDrop.foilage);
            else if (id == HOLE) return new TransitionTile(x, y, id, 1, 166, 0, false);
            else if (id == SMALLCRATE) return new ContainerTile(x, y, id, 3, 122, 8, false).SetInfo(infoWall);
            else if (id == MOUNTAIN) return new TransitionResourceTile(x, y, id, 0, 16, 400, true, false).SetDrop(TileDrop.mountain).SetInfo(infoWall).BlockLight();
            else if (id == OCEAN) return new OceanTile(x, y, id, 100, false).SetInfo(infoWall);
            else if (id == FIBER) return new ResourceTile(x, y, id, 2, 128, false).SetDrop(TileDrop.fiber);
            else if (id == LONGGRASS) return new ResourceTile(x, y, id, 1, 170, false).SetDrop(TileDrop.longgrass);
            else if (id == IRONVEIN) return new ResourceTile(x, y, id, 12, 484, false).SetDrop(TileDrop.ironvein).SetInfo(infoWall);
            else if (id == COALVEIN) return new ResourceTile(x, y, id, 5, 564, false).SetDrop(TileDrop.coalvein).SetInfo(infoWall);
            else if (id == PORTALDOWN) return new PortalTile(x, y, id, 1, false, IslandGame.CAVE);
            else if (id == PORTALUP) return new PortalTile(x, y, id, 1, true, IslandGame.OVERWORLD);
            else if (id == FIREPIT) return new FireTableTile(x, y, id, 4, 120, Craft.fireRecipes, true, -1, 9).SetDrop(TileDrop.ashes);
            else if (id == TORCH) return new TorchTile(x, y, id, 3, 164, -1, Particle.fire).SetDrop(TileDrop.torch);
            else if (id == CRATE) return new ContainerTile(x, y, id, 8, 250, 12, false).SetInfo(infoWall).SetDrop(TileDrop.crate);
            else if (id == BERRYSAP) return new PlantTile(x, y, id, 4, 90, true, BERRYBUSH, 600f).SetDrop(TileDrop.berrysap).SetInfo(infoWall);
            else if (id == CARROT) return new CropTile(x, y, id, 174, 600, Resource.carrot).SetDataSprites(new int[] { 174, 174, 172 }).SetDrop(Resource.carrotseed);
            else if (id == WOODFLOOR) return new TransitionResourceTile(x, y, id, 0, 1, 332, true, false);
            else if (id == PINEAPPLESAP) return new PlantTile(x, y, id, 4, 416, true, PINEAPPLEGROWN, 720f).SetDrop(TileDrop.pineapplesap);
            else if (id == PINEAPPLEGROWN) return new ResourceTile(x, y, id, 2, 418, false).SetDrop(TileDrop.pineapplegrown);
            else if (id == LEAFDIRT) return new TransitionResourceTile(x, y, id, 0, 1, 640, true, false).SetDrop(TileDrop.dirt);
            else if (id == CHEST) return new ContainerTile(x, y, id, 7, 258, 20, false).SetInfo(infoWall).SetDrop(TileDrop.chest);
            else if (id == OVEN) return new TableTile(x, y, id, 5, 292, Craft.ovenRecipes, true, 2).SetParticle(Particle.smoke).SetInfo(infoWall).SetDrop(TileDrop.oven);
            else if (id == MILL) return new TableTile(x, y, id, 5, 404, Craft.millRecipes, true, 5).SetInfo(infoWall).SetDrop(TileDrop.mill);
            else if (id == SPINNINGWHEEL) return new TableTile(x, y, id, 5, 410, Craft.tailorRecipes, true, 6).SetInfo(infoWall).SetDrop(TileDrop.wheel);
            else if (id == LATHE) return new TableTile(x, y, id, 5, 524, Craft.woodRecipes, true, 7).SetInfo(infoWall).SetDrop(TileDrop.lathe);
            else if (id == MUSHROOMRED) return new ResourceTile(x, y, id, 1, 568, false).SetDrop(TileDrop.mushroom);
            else if (id == ROOT) return new ResourceTile(x, y, id, 3, 570, false).SetDrop(TileDrop.root);
            else if (id == SANDGRASS) return new ResourceTile(x, y, id, 2, 244, false).SetDrop(TileDrop.air);
            else if (id == CLAY) return new TransitionResourceTile(x, y, id, 0, 2, 560, true, false).SetDrop(TileDrop.clay);
            else if (id == BRICKWALL) return new WallTile(x, y, id, 5, 486, false).SetInfo(infoWall).SetDrop(TileDrop.brickwall);
            else if (id == MASONBLOCK) return new TableTile(x, y, id, 5, 294, Craft.stoneRecipes, true, 3).SetInfo(infoWall).SetDrop(TileDrop.carvingblock);
            else if (id == DIRTWALL) return new TransitionResourceTile(x, y, id, 0, 5, 646, true, false).SetInfo(infoWall).SetDrop(TileDrop.dirtwall).BlockLight();
            else if (id == SKULL) return new ResourceTile(x, y, id, 3, 566, false).SetDrop(TileDrop.bones);
            else if (id == CARROTSAP) return new PlantTile(x, y, id, 4, 174, true, CARROT, 600f).SetDrop(TileDrop.saps);
            else if (id == COPPERORE) return new ResourceTile(x, y, id, 8, 490, false).SetInfo(infoWall).SetDrop(TileDrop.copperore);
            else if (id == GEMCUTTER) return new TableTile(x, y, id, 5, 606, Craft.gemRecipes, true, 11).SetInfo(infoWall).SetDrop(TileDrop.gemcutter);
            else if (id == SAPPHIRE) return new ResourceTile(x, y, id, 10, 572, false).SetInfo(infoWall).SetDrop(TileDrop.sapphire);
            else if (id == RUBY) return new ResourceTile(x, y, id, 10, 852, false).SetInfo(infoWall).SetDrop(TileDrop.ruby);
            else if (id == EMERALD) return new ResourceTile(x, y, id, 10, 850, false).SetInfo(infoWall).SetDrop(TileDrop.emerald);
            else if (id == AMBER) return new ResourceTile(x, y, id, 10, 848, false).SetInfo(infoWall).SetDrop(TileDrop.amber);
            else if (id == ALCHEMYTABLE) return new TableTile(x, y, id, 5, 608, Craft.potionRecipes, true, 12).SetInfo(infoWall).SetDrop(TileDrop.alchemytable);
            else if (id == KITCHEN) return new TableTile(x, y, id, 5, 612, Craft.kitchenRecipes, true, 14).SetInfo(infoWall).SetDrop(TileDrop.kitchen);
            else if (id == COOKINGCAULDRON) return new TableTile(x, y, id, 5, 610, Craft.cookCauldronRecipes, true, 13).SetInfo(infoWall).SetDrop(TileDrop.cookcauldron);
            else if (id == GLOWBULB) return new CropTile(x, y, id, 1720, 600, Resource.glowbulb).SetDataSprites(new int[] { 1722, 1722, 1724 }).SetDrop(Resource.glowbulbseeds);
            else if (id == FLAX) return new CropTile(x, y, id, 1726, 900, Resource.fibers).SetDataSprites(new int[] { 1728, 1728, 1730 }).SetDrop(Resource.flaxseeds);
            else if (id == STICKCHEST) return new ContainerTile(x, y, id, 7, 256, 4, false).SetInfo(infoWall).SetDrop(TileDrop.stickchest);
            else if (id == BARKCHEST) return new ContainerTile(x, y, id, 7, 212, 6, false).SetInfo(infoWall).SetDrop(TileDrop.barkchest);
            else if (id == SUGARCANE) return new ResourceTile(x, y, id, 4, 218, false).SetInfo(infoWall).SetDrop(TileDrop.sugarcane);
            else if (id == SACK) return new ContainerTile(x, y, id, 7, 216, 8, false).SetInfo(infoWall).SetDrop(TileDrop.sack);
            else if (id == TOMATOSAP) return new CropTile(x, y, id, 1688, 600, Resource.tomato).SetDataSprites(new int[] { 1690, 1690, 1692 }).SetDrop(Resource.tomatoseeds);
            else if (id == TOMATO) return new ResourceTile(x, y, id, 2, 652, false).SetDrop(TileDrop.tomato);
            else if (id == ORANGEBUSH) return new CropTile(x, y, id, 1694, 600, Resource.orange).SetDataSprites(new int[] { 1696, 1696, 1698 }).SetDrop(Resource.orangeseeds);
            else if (id == TANNINGRACK) return new TableTile(x, y, id, 5, 614, Craft.tanningRecipes, true, 15).SetInfo(infoWall).SetDrop(TileDrop.tanningrack);
            else if (id == FLOWER) return new ResourceTile(x, y, id, 1, 654, false).SetDrop(TileDrop.flower);
            else if (id == SEAWEED) return new ResourceTile(x, y, id, 1, 656, false).SetDrop(TileDrop.seaweed);
            else if (id == STONEWALL) return new WallTile(x, y, id, 5, 406, false).SetInfo(infoWall).SetDrop(Resource.stonewall);
            else if (id == STONEFLOOR) return new TransitionResourceTile(x, y, id, 0, 5, 730, true, false).SetDrop(TileDrop.stonefloor);
            else if (id == STICKFENCE) return new WallTile(x, y, id, 2, 800, false).SetInfo(infoWall).SetDrop(TileDrop.stickfence);
            else if (id == BOOKCASE) return new ResourceTile(x, y, id, 5, 694, false).SetDrop(Resource.bookcase).SetInfo(infoWall);
            else if (id == HEDGE) return new WallTile(x, y, id, 5, 720, false).SetInfo(infoWall).SetDrop(TileDrop.hedge);
            else if (id == STAIRS) return new StairTile(x, y, id, 15, 726, false).SetDataSprites(new int[] { 728 }).SetInfo(infoFloor).SetDrop(Resource.stairs);
            else if (id == IRONSTAIRS) return new StairTile(x, y, id, 15, 814, false).SetInfo(infoFloor).SetDrop(Resource.ironstairs);
            else if (id == GOLDSTAIRS) return new StairTile(x, y, id, 15, 1056, false).SetInfo(infoFloor).SetDrop(Resource.ironstairs);
            else if (id == BONESTAIRS) return new StairTile(x, y, id, 15, 976, false).SetInfo(infoFloor).SetDrop(Resource.ironstairs);
            else if (id == CRYPTFLOOR) return new TransitionResourceTile(x, y, id, 0, 20, 880, true, false).SetDrop(TileDrop.cryptfloor);
            else if (id == CRYPTWALL) return new TransitionResourceTile(x, y, id, 0, 20, 886, true, false).SetInfo(infoWall).SetDrop(TileDrop.cryptwall).BlockLight();
            else if (id == CRYPTWATER) return new TransitionResourceTile(x, y, id, 0, 2, 892, true, false).SetInfo(infoShallowWater).SetWalkSound(Sound.footstepwater);
            else if (id == BRAZIER) return new TorchTile(x, y, id, 4, 890, -1, Particle.fireGreen).SetDrop(Resource.brazierGreen);
            else if (id == CANDLE) return new TorchTile(x, y, id, 4, 884, -1, Particle.fire).SetDrop(Resource.candle);
            else if (id == BONEFLOOR) return new TransitionResourceTile(x, y, id, 0, 3, 1040, true, false).SetDrop(Resource.bone);
            else if (id == WEB) return new ResourceTile(x, y, id, 4, 970, false).SetDrop(Resource.web).SetInfo(infoWeb);
            else if (id == CAVEFLOOR) return new TransitionTile(x, y, id, 2, 960, 0, false).SetDrop(TileDrop.dirt);
            else if (id == CAVEWALL) return new TransitionResourceTile(x, y, id, 0, 30, 966, true, false).SetInfo(infoWall).SetDrop(Resource.rocks).BlockLight();
            else if (id == CAVEHOLE) return new TransitionTile(x, y, id, 1, 972, 0, false).SetInfo(infoHole);
            else if (id == DARKDIRT) return new TransitionTile(x, y, id, 2, 1200, 0, false).SetDrop(TileDrop.dirt);
            else if (id == ROCKFLOOR) return new TransitionTile(x, y, id, 10, 1052, 0, false).SetDrop(TileDrop.stone);
            else if (id == GOLDVEIN) return new ResourceTile(x, y, id, 18, 724, false).SetDrop(TileDrop.goldvein).SetInfo(infoWall);
            else if (id == AZURITEVEIN) return new ResourceTile(x, y, id, 22, 804, false).SetDrop(TileDrop.azuritevein).SetInfo(infoWall);
            else if (id == CURSEDVEIN) return new ResourceTile(x, y, id, 30, 812, false).SetDrop(TileDrop.cursedvein).SetInfo(infoWall);
            else if (id == BONEPILE) return new ResourceTile(x, y, id, 2, 766, false).SetDrop(TileDrop.bones);
            else if (id == BONEANVIL) return new TableTile(x, y, id, 5, 898, Craft.anvilRecipes, true, 4).AddRecipes(Craft.boneAnvilRecipes).SetInfo(infoWall).SetDrop(Resource.bone);
            else if (id == GRASSGRAY) return new TransitionResourceTile(x, y, id, 0, 1, 1120, true, false).SetDrop(TileDrop.grass);
            else if (id == SWAMPWATER) return new TransitionResourceTile(x, y, id, 0, 2, 1126, true, false).SetInfo(infoShallowWater).SetWalkSound(Sound.footstepwater);
            else if (id == SWAMPGRASS) return new ResourceTile(x, y, id, 2, 1124, false).SetDrop(TileDrop.longgrass);
            else if (id == SWAMPLILY) return new ResourceTile(x, y, id, 4, 1130, false).SetDrop(Resource.fibers);
            else if (id == SWAMPROOT) return new ResourceTile(x, y, id, 5, 1132, false).SetDrop(TileDrop.root);
            else if (id == MUSHROOMBROWN) return new ResourceTile(x, y, id, 5, 846, false).SetDrop(TileDrop.mushroom);
            else if (id == SWAMPLOG) return new ResourceTile(x, y, id, 5, 1134, false).SetDrop(TileDrop.stick);
            else if (id == SWAMPREEDS) return new ResourceTile(x, y, id, 2, 1138, false).SetDrop(Resource.fibers);
            else if (id == MINEWALL) return new TransitionResourceTile(x, y, id, 0, 20, 1206, true, false).SetInfo(infoWall).SetDrop(TileDrop.mountain).BlockLight();
            else if (id == PLANKDEBRIS) return new ResourceTile(x, y, id, 2, 1210, false).SetDrop(Resource.plank);
            else if (id == TEMPLEWALL) return new TransitionResourceTile(x, y, id, 0, 10, 1520, true, false).SetInfo(infoWall).SetDrop(TileDrop.templewall).BlockLight();
            else if (id == TEMPLEWATER) return new TransitionResourceTile(x, y, id, 0, 10, 1526, true, false).SetInfo(infoShallowWater);
            else if (id == TEMPLERUBBLE) return new ResourceTile(x, y, id, 3, 1524, false).SetDrop(Resource.rocks);
            else if (id == GSWAMPWATER) return new TransitionResourceTile(x, y, id, 0, 2, 1280, true, false).SetInfo(infoShallowWater).SetWalkSound(Sound.footstepwater);
            else if (id == GSWAMPSAND) return new TransitionResourceTile(x, y, id, 0, 3, 1286, true, false).SetDrop(TileDrop.bluesand);
            else if (id == GSWAMPSTONE) return new ResourceTile(x, y, id, 15, 1284, false).SetDrop(TileDrop.stone);
            else if (id == GSWAMPMITE) return new ResourceTile(x, y, id, 10, 1290, false).SetDrop(TileDrop.rock);
            else if (id == GSWAMPSHROOMLRG) return new TorchTile(x, y, id, 6, 1292, -1, 0).SetDrop(Resource.glowShroom);
            else if (id == GSWAMPSHROOMMED) return new ResourceTile(x, y, id, 4, 1294, false).SetDrop(TileDrop.mushroom);
            else if (id == GSWAMPSHROOMSML) return new ResourceTile(x, y, id, 2, 1298, false).SetDrop(TileDrop.mushroom);
            else if (id == GMUSHROOMWALL) return new TransitionResourceTile(x, y, id, 0, 8, 1332, true, false).SetDrop(Resource.mushroomWall).SetInfo(infoWall).BlockLight();
            else if (id == HELLFLOOR) return new TransitionResourceTile(x, y, id, 0, 3, 1360, true, false).SetDrop(TileDrop.dirt);
            else if (id == LAVA) return new TransitionResourceTile(x, y, id, 0, 2, 1366, true, false).SetInfo(infoShallowWater);
            else if (id == HELLDWALL) return new TransitionResourceTile(x, y, id, 0, 3, 1446, true, false).SetDrop(TileDrop.dirtwall).BlockLight();
            else if (id == HELLDFLOOR) return new TransitionResourceTile(x, y, id, 0, 2, 1440, true, false).SetDrop(TileDrop.stonefloor);
            else if (id == HELLDLAVA) return new TransitionResourceTile(x, y, id, 0, 2, 1452, true, false).SetInfo(infoWall);
            else if (id == BOOKWALL) return new TransitionResourceTile(x, y, id, 0, 5, 1600, true, false).SetDrop(Resource.book).BlockLight();
            else if (id == REDCARPET) return new TransitionResourceTile(x, y, id, 0, 2, 1606, true, false);
            else if (id == STONEFLOORTILED) return new TransitionResourceTile(x, y, id, 0, 2, 1612, true, false);
            else if (id == BOOKPILE) return new ResourceTile(x, y, id, 3, 1604, false).SetDrop(Resource.paper);
            else if (id == BONECHEST) return new ContainerTile(x, y, id, 5, 938, 30, false).SetInfo(infoWall).SetDrop(Resource.bonechest);
            else if (id == WEBCHEST) return new ContainerTile(x, y, id, 5, 1018, 30, false).SetInfo(infoWall).SetDrop(Resource.webchest);
            else if (id == AZTECCHEST) return new ContainerTile(x, y, id, 5, 1578, 30, false).SetInfo(infoWall).SetDrop(Resource.aztecchest);
            else if (id == MUSHROOMCHEST) return new ContainerTile(x, y, id, 5, 1338, 30, false).SetInfo(infoWall).SetDrop(Resource.mushroomchest);
            else if (id == WOODDOOR) return new DoorTile(x, y, id, 650).SetDrop(Resource.wooddoor);
            else if (id == SPIDERSPAWNER) return new MobSpawnerTile(x, y, id, 964, 5, Creature.spiderSmall.id, 6).SetInfo(infoWall).SetDrop(Resource.web);
            else if (id == CHICKENSPAWNER) return new MobSpawnerTile(x, y, id, 576, 5, Creature.chicken.id, 60).SetInfo(infoWall).SetDrop(Resource.chickenSpawner);
            else if (id == TRIBESPAWNER) return new MobSpawnerTile(x, y, id, 1530, 5, Creature.tribeSpear.id, 8).SetInfo(infoWall).SetDrop(Resource.stoneblock);
            else return null;
        }
        #endregion



        /// <summary>
        /// These are shared instances, and every tile with the same info points at the same object.
        /// Changing a field on one affects every tile using it. The instance initializer for info
        /// reads infoFloor, which static initialization has already set before any tile exists.
        /// </summary>
        public static TileInfo
            infoFloor = new TileInfo(true, false, 1.0f),
            infoWall = new TileInfo(false, false, 1.0f),
            infoHole = new TileInfo(false, false, 1.0f),
            infoShallowWater = new TileInfo(true, true, 0.5f),
            infoWeb = new TileInfo(true, false, 0.5f);
    }
}
