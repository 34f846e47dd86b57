/*
 * Holds one playable map: its tile map, light map, entity and particle lists, mob manager and
 * chest spawner, plus a quad tree for spatial queries. Construction sizes every part from w and h,
 * and Init then creates the map generators that subclass Init overrides use to fill tiles. Each
 * Update rebuilds the quad tree from the entity list before entities update, so collision checks,
 * placement checks, rectangle queries and Draw all read from that tree rather than from the list.
 * Save and Load pair the tile map's data with a list of saved creatures, and LevelStruct records
 * how levels link up and down by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SurvivalGame;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using SurvivalGame.Menus;
using SurvivalGame.SaveLoad;
using SurvivalGame.Entities.QuadTree;


namespace SurvivalGame.world
{
    public class Level
    {
        /// <summary>
        /// This counter is advanced in Update and ticked in Draw. Its value is written to the debug
        /// lines each frame.
        /// </summary>
        private FpsCounter fps = new FpsCounter();

        public List<Particle> particles;
        public List<Entity> entities;
        public QuadTree quadTree;
        public TileMap tilemap;
        public LightMap lightmap;
        public IslandGame game;
        /// <summary>
        /// GetPlayerBiomeName reads this, so it must be set before that method is called.
        /// </summary>
        public PlayerEntity playerPointer;
        public MobManager mobMan;

        public ChestSpawner chestSpawner;

        /// <summary>
        /// This shared Random drives particle spread and the random tile searches.
        /// </summary>
        public static Random r = new Random();

        protected MapGen mapgen;
        protected MapGenerator mapGenerator;

        public int w, h;

        public Level(IslandGame game, int w, int h)
        {
            this.w = w;
            this.h = h;
            this.game = game;

            tilemap = new TileMap(w, h, this);
            lightmap = new LightMap(w, h, this);

            entities = new List<Entity>();
            particles = new List<Particle>();

            mobMan = new MobManager(this);
            chestSpawner = new ChestSpawner(this);

            // The quad tree covers the whole map in pixels: each tile is Tile.tS units times
            // Settings.scale, so a 100 by 100 map at scale 2 gives a 3200 by 3200 rectangle.
            quadTree = new QuadTree( new Rectangle(0,0,w * (int) Settings.scale * Tile.tS, h * (int) Settings.scale * Tile.tS));
        }

        /// <summary>
        /// Init(this) runs before the entity joins the list, so the entity is set up with this
        /// level before its first Update.
        /// </summary>
        public void Add(Entity e)
        {
            e.Init(this);
            entities.Add(e);

        }

        /// <summary>
        /// Null particles are ignored rather than added.
        /// </summary>
        public void Add(Particle p)
        {
            if (p != null)
            {
                p.Init();
                particles.Add(p);
            }
        }

        public void AddCreature(Vector2 p, int ID)
        {
            Entity e = new Creature(p, CreatureInfo.creatureTypes[ID]);
            Add(e);
        }


        /// <summary>
        /// This removes at once. Entities that set toRemove are dropped instead during the next
        /// Update pass.
        /// </summary>
        public void Remove(Entity e)
        {
            entities.Remove(e);
        }

        public int FloodCount(int x, int y, int tile, int max)
        {
            return tilemap.FloodCount(x, y, tile, max);
        }

        public int GetTileCountInRegion(int x, int y, int w, int h, int tile)
        {
            return tilemap.GetTileCountInRegion(x, y, w, h, tile);
        }

        public void ChangeLevel(int toChange)
        {
            game.ChangeLevel(toChange);
        }

        /// <summary>
        /// Both generators are rebuilt with the level's size on every Init call. Nothing here
        /// writes to the tile map.
        /// </summary>
        public virtual void Init() {
               mapgen = new MapGen(w, h);
            mapGenerator = new MapGenerator(w, h);

        }

        public virtual void Update(float seconds)
        {
            // The tree is emptied and refilled each frame so that queries never return entries
            // from earlier frames.
            quadTree.Clear();
            quadTree.InsertList(entities);

            // The value from GetGlobalLight is passed to the light map every frame, so each
            // subclass sets ambient light by overriding it.
            lightmap.Update(seconds, GetGlobalLight());
            tilemap.Update(seconds);
            for (int i = 0; i < entities.Count; i++)
            {
                Entity e = entities[i];
                if (e.toRemove) {
                    // The i-- keeps the element shifted into slot i from being skipped. Removing
                    // index 3 moves index 4 to 3, and the next pass checks 3 again.
                    entities.RemoveAt(i--);
                }
                else {
                    // Each live entity is inserted again here, after the bulk insert above. The
                    // tree keeps an entity once, so this adds only those added during the frame.
                    quadTree.Insert(e);
                    e.Update(seconds);
                    // Colliders are gathered after the entity has moved in its own Update.
                    List<Entity> colliders = quadTree.Retrieve(e.Bounds());
                    e.CheckCollisions(colliders);

                }
            }
            for (int i = 0; i < particles.Count; i++)
            {
                Particle p = particles[i];
                // Inactive particles are dropped with the same index step-back used for entities.
                if (!p.active)
                    particles.RemoveAt(i--);
                else
                    p.Update(seconds);
            }

            mobMan.Update(seconds);

            DebugMode.i.AddLine("FPS :" + fps.fps);

            fps.Update(seconds);
        }

        public virtual void Draw(SpriteBatch b)
        {
              // The order is tiles, then light, then particles, then entities.
              tilemap.Draw(b);
            lightmap.Draw(b);

            foreach (Particle p in particles)
                p.Draw(b);

            // Only entities that the tree returns for the camera's region are drawn. This uses the
            // tree built in the last Update.
            List<Entity> ents = quadTree.Retrieve(Camera.ScreenRegion());
            foreach (Entity e in ents)
            {
                e.Draw(b);
            }

            fps.TickDrawCount();
        }

        public string GetPlayerBiomeName()
        {
            int x = playerPointer.TileX();
            int y = playerPointer.TileY();

            // The biome byte found at the player's tile is used as the index into Biome.biomes.
            return Biome.biomes[GetBiome(x, y)].name;
        }

        public Tile GetTile(int x, int y){
            return tilemap.GetTile(x, y);
        }

        public float GetTileLight(int x, int y)
        {
            // The light map is read at twice the tile coordinates, so tile (3, 4) reads light cell
            // (6, 8).
            return lightmap.GetLight(x * 2, y * 2);
        }

       /// <summary>
       /// This scans columns x to x+w-1 and rows y to y+h-1 and stops at the first match. A width
       /// or height of zero or less returns false.
       /// </summary>
       public bool RegionContainsTile(int x, int y, int w, int h, int tile)
       {
           for (int _x = x; _x < x + w; _x++)
           {
               for (int _y = y; _y < y + h; _y++)
               {
                   if (GetTile(_x, _y).type == tile)
                   {
                       return true;
                   }
               }
           }

           return false;
       }

       /// <summary>
       /// A tile of the given type is built at x, y, and each entity the tree returns for that
       /// tile's bounds is asked whether it would be blocked. One blocker makes the result false,
       /// and no entities gives true.
       /// </summary>
       public bool TileClearToPlace(int x, int y, int tile)
       {
           bool clear = true;
           List<Entity> inRegion = quadTree.Retrieve(Tile.TileBounds(x, y));
           for (int i = 0; i < inRegion.Count; i++)
           {
               if (inRegion[i].BlockedByTile(Tile.GetTile(tile, x, y)))
                   clear = false;
           }

           return clear;
       }

       /// <summary>
       /// This edits the linked level, not this one. Direction 0 uses downto, 1 uses upto, and any
       /// other value does nothing.
       /// </summary>
       public void RemoveStairs(int x, int y, byte direction)
       {
           if (direction == 0)
           {
               int toRemove = GetInfo().downto;
               game.SetTile(x, y, toRemove, Tile.AIR);
               game.SetTile(x, y, toRemove, Tile.DIRT);
           }
           else if (direction == 1)
           {
               int toRemove = GetInfo().upto;
               game.SetTile(x, y, toRemove, Tile.AIR);
               game.SetTile(x, y, toRemove, Tile.DIRT);
           }
       }

        public Tile GetTile(Vector2 p) 
        {
            int x = tilemap.tileX(p.X);
            int y = tilemap.tileY(p.Y);
            return GetTile(x, y);
        }

        public byte GetBiome(int x, int y)
        {
            return tilemap.GetBiome(x, y);
        }

        public byte GetBiome(Point p)
        {
            return GetBiome(p.X, p.Y);
        }

        public void SetTile(int x, int y, int tileID)
        {
            for (int i = 0; i < 10; i++)
            {
                // Each of the ten particles starts at the tile center. Its velocity components are
                // (r.Next(20) - 10) / 10, ranging from -1.0 to 0.9.
                Particle p = new Particle(GetTileCenter(x, y), new Vector2((r.Next(20) - 10) / 10f, (r.Next(20) - 10) / 10f), 8 + r.Next(2), 16 + r.Next(12));
                Add(p);
            }

                tilemap.SetTile(x, y, tileID);
        
        }

        public int TileX(float x)
        {
            // This converts pixels to tiles. If a tile spans 32 pixels, x = 70 gives 2, and the
            // cast truncates toward zero.
            return (int)(x / (Tile.tS * Settings.scale));
        }

        public int TileY(float y)
        {
            return (int)(y / (Tile.tS * Settings.scale));
        }
        public void SetMenu(Menu m)
        {
            game.SetMenu(m);
        }

        public bool ActiveMenu()
        {
            return game.activeMenu != null;
        }

        public void CloseMenus()
        {
            game.CloseMenu();
        }

        public Vector2 GetTileCenter(int x, int y)
        {
            int size = Tile.tS * (int) Settings.scale;

            // Integer pixel center of a tile. With a size of 32, tile (2, 3) gives (80, 112).
            return new Vector2(x * size + size / 2, y * size + size / 2);
        }


        public virtual float GetGlobalLight()
        {
            return 0.0f;
        }

        public void DrawFrame(SpriteBatch b, Vector2 p, int w, int h, float d)
        {
            Vector2 pos = p;

            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    // Frame 21 is the middle piece. The top row subtracts 10, the bottom row adds
                    // 10, the left column subtracts 1 and the right column adds 1, so top-left is
                    // 10 and bottom-right is 32. With h == 1 both row terms apply and the frame
                    // stays 21.
                    int frame = 21;

                    frame += (j == 0) ? -10 : 0;
                    frame += (j == h - 1) ? 10 : 0;
                    frame += (i == 0) ? -1 : 0;
                    frame += (i == w - 1) ? 1 : 0;

                    // Cells sit 8 * scale pixels apart and are drawn at 75% opacity on layer depth
                    // d.
                    pos = new Vector2(p.X + i * 8 * Settings.scale, p.Y + j * 8 * Settings.scale);

                    b.Draw(Art.i.sprites8[frame], pos, null, Color.White * 0.75f, 0f, Vector2.Zero, Settings.scale, SpriteEffects.None, d);
                }
            }
        }

        /// <summary>
        /// Random sampling over the whole map. After the given number of misses it returns
        /// Point.Zero, the same value as a hit at tile (0, 0).
        /// </summary>
        public Point FindRandomTile(int tile, int attempts)
        {
            for (int i = 0; i < attempts; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                if (GetTile(x, y).type == tile)
                    return new Point(x, y);
            }

            return Point.Zero;
        }

        /// <summary>
        /// This takes pixel coordinates, unlike CreatureCountInRect, which takes tile coordinates.
        /// </summary>
        public List<Entity> GetEntitiesInRect(int x, int y, int rw, int rh)
        {
            return (quadTree.Retrieve(new Rectangle(x, y, rw, rh)));
        }

        public List<Creature> GetCreaturesInRect(int x, int y, int rw, int rh)
        {
            List<Creature> creatures = new List<Creature>();
            List<Entity> entities = GetEntitiesInRect(x, y, rw, rh);
            foreach (Entity e in entities)
            {
                if (e is Creature)
                    creatures.Add((Creature)e);
            }

            return creatures;
        }

        public int CreatureCountInRect(int x, int y, int rw, int rh)
        {
            // With ps = 32, the tile rectangle (2, 3, 4, 4) becomes the pixel rectangle (64, 96,
            // 128, 128).
            int ps = (int)Settings.scale * Tile.tS;
            return GetCreaturesInRect(x * ps, y * ps, rw * ps, rh * ps).Count();
        }

        /// <summary>
        /// This returns Point.Zero when every attempt lands on a blocked tile.
        /// </summary>
        public Point FindRandomPassableTile(int attempts)
        {
            for (int i = 0; i < attempts; i++)
            {
                int x = r.Next(w);
                int y = r.Next(h);

                if (GetTile(x, y).IsPassable())
                    return new Point(x, y);
            }

            return Point.Zero;
        }

        public bool EntityMoveBoundsInTile(int x, int y)
        {
            // The tree narrows the candidates, and the exact test then intersects each entity's
            // move bounds with the tile.
            List<Entity> inRegion = quadTree.Retrieve(Tile.TileBounds(x, y));
            foreach (Entity e in inRegion)
            {
                if (e.MoveBounds().Intersects(Tile.TileBounds(x, y)))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual LevelStruct GetInfo()
        {
            return IslandGame.overworldInfo;
        }

        public int PointDistance(Point a, Point b)
        {
            int xd = Math.Abs(a.X - b.X);
            int yd = Math.Abs(a.Y - b.Y);

            // This is the Manhattan distance: (1, 2) and (4, 6) give 3 + 4 = 7.
            return xd + yd;
        }

        /// <summary>
        /// The saved data is the tile map's own data with the creature list attached.
        /// </summary>
        public MapSaveData Save()
        {
            MapSaveData data = tilemap.Save();
            data.entities = SaveEntities();

            return data;
        }

        public bool HasMapAbove()
        {
            // The value 255 in upto or downto means there is no linked level.
            return GetInfo().upto != 255;
        }

        public bool HasMapBelow()
        {
            return GetInfo().downto != 255;
        }

        public void Load(MapSaveData data)
        {
            tilemap.Load(data);

            List<EntitySaveData> loadData = data.entities;
            for (int i = 0; i < loadData.Count; i++)
            {
                // Loaded creatures are appended directly, so Init is not called. SetLevel is
                // called instead, after the creature is in the list.
                Creature e = Creature.Load(loadData[i]);
                entities.Add(e);
                e.SetLevel(this);
            }
        }

        private List<EntitySaveData> SaveEntities()
        {
            List<EntitySaveData> entitySaveData = new List<EntitySaveData>();
            for (int i = 0; i < entities.Count; i++)
            {
                // Only Creature entities are saved. For each, the type byte is its info id, along
                // with position and life.
                if (entities[i] is Creature)
                {
                    Creature e = (Creature)entities[i];
                    EntitySaveData eData = new EntitySaveData();
                    eData.pos = e.pos;
                    eData.type = (byte)e.info.id;
                    eData.life = e.life;

                    entitySaveData.Add(eData);
                }
            }
            return entitySaveData;
        }

    }

    /// <summary>
    /// Links a level id to the ids of the levels above and below and to a display name.
    /// </summary>
    public struct LevelStruct
    {
        /// <summary>
        /// There are 20 slots, so an id must be 0..19 or the constructor throws.
        /// </summary>
        public static LevelStruct[] levelData = new LevelStruct[20];
        public byte id, upto, downto;
        public string name;

        public LevelStruct(byte id, byte upto, byte downto, string name)
        {
            this.id = id;
            this.upto = upto;
            this.downto = downto;
            this.name = name;

            // Building an entry stores a copy under its id. A second entry with the same id
            // replaces the first.
            levelData[id] = this;
        }
    }

}
