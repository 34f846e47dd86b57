using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SurvivalGame;
using SurvivalGame.world;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.TileEngine;
using SurvivalGame.Items;

/*Defines an entity, deriatives of this class implement
 * most of the functionality
 * 
 * This class defines the basics for a physical object (collides attribute) with a position
 * and physics properties which are affected by acceleration. This class does not send
 * movement updates or know the state of any other entity in the level.
 * 
*/

namespace SurvivalGame.Entities
{
    /// <summary>
    /// Entity.ID and r are static and are not part of any serialized state.
    /// </summary>
    [Serializable]
    public class Entity
    {
        /// <summary>
        /// Ids come from the Entity(Vector2) constructor only; the parameterless constructor leaves
        /// id at 0.
        /// </summary>
        public static int ID; //identity tick
        public int id; //unique identity to mark entities

        public static System.Random r = new System.Random();

        /// <summary>
        /// speed is an acceleration per tick, and Update scales the resulting movement by seconds.
        /// </summary>
        public float speed = 0; //overriden by each entity
        public Vector2 pos;
        public Vector2 vel;
        public Vector2 acc;
        public Texture2D tex;
        public float rot;//the rotation of the entity before rendering
        public bool xflip;

        public bool toRemove;//Mark for removal
        public float z;//height -> in pixels of the entity
        public static bool DEBUGSHOWBOUNDS = false;
        protected Animation currentAnim;
        protected int w;
        protected int h;

        public Level l;//the pointer to our level 
        public virtual float GetSpeed() { return speed; }
        public float scale = Settings.scale;
        public float depth = 1;
        public bool collides = true;
        public bool active = true;

        public Entity()
        {

        }
        public Entity(Vector2 p)
        {
            id = Entity.ID++;
            pos = p;
        }

        //we have a pointer to the level for interaction events with the game
        public void Init(Level l) { this.l = l; Init(); }
        public void SetLevel(Level l) { this.l = l; }
        public virtual void Init()
        {

        }

        //sets the current animation corresponding to the entity
        public void SetAnim(Animation anim) { currentAnim = anim; }

        public virtual void Update(float seconds)
        {
            //UPDATES THE ANIMATION FRAME
            if (currentAnim != null)
            {
                currentAnim.Update(seconds);
                tex = currentAnim.GetTex();
            }

            //UPDATES THE MOVEMENT
            this.vel += acc;
            this.AttemptMove(vel * seconds);//affect string physics by time
            this.vel = Vector2.Zero;//reset the velocity
            //simple depth
            depth = (PosToCam(pos).Y / Settings.ScreenHeight) / 2 + 0.15f;
        }

        public void SetAcceleration(Vector2 amount)
        {
            acc = amount;
        }

        public virtual void Draw(SpriteBatch b)
        {
            if (tex != null)
                b.Draw(
                    tex,
                    PosToCam(pos) - new Vector2(0, z),
                    null,
                    Col(),
                    MathHelper.ToRadians(rot),
                    Origin(),
                    scale,
                    effect(),//applies special xflip effect.
                    depth
                );
            if(DEBUGSHOWBOUNDS)
            {
                //draws the bounds of the entity
                b.Draw(Art.i.square, Camera.RectToCam(Bounds()), null, Color.Green * 0.5f, 0, Vector2.Zero, SpriteEffects.None, 1);
                b.Draw(Art.i.square, Camera.RectToCam(MoveBounds()), null, Color.Red * 0.5f, 0, Vector2.Zero, SpriteEffects.None, 1);
            }

        }

        //COLOR / FLIPPING
        public virtual Color Col()
        {
            return Color.White;
        }
        public virtual bool Xflip()
        {
            return false;
        }
        public virtual SpriteEffects effect()
        {
            return Xflip() ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
        }

        //BOUNDS:

        //Gets the bounding rectangle for collision checking
        public Rectangle Bounds()
        {
            // scale is truncated to an int here, so a fractional scale shrinks the bounds.
            int bW = w * (int)scale;
            int bH = h * (int)scale;
            return new Rectangle((int)pos.X - bW / 2, (int)pos.Y - bH / 2, bW, bH);
        }

        //gets the bounding rectangle for collision movement.
        public Rectangle MoveBounds()
        {
            //entity can move through other animated creatures but not through structures/terrain
            int bW = w * (int)scale;
            int bH = h * (int)scale;
            // Covers only the lower half of the sprite, inset by w/2 on each side, so the upper
            // body can overlap walls.
            return new Rectangle((int)pos.X - bW / 2 + (w/2), (int)pos.Y, bW - (w/2) * 2, bH / 2);
        }

        //returns the vector origin of the image
        public Vector2 Origin()
        {
            return tex != null ? new Vector2(tex.Width / 2, tex.Height / 2) : Vector2.Zero;
        }

        //returns the ambient lightness on the given tile
        public float GetTileLight()
        {
            return l.GetTileLight(TileX(), TileY());
        }

        //moves the Entity by the given vector - local so we can overwrite
        public void MoveBy(Vector2 p) { pos += p; }


        //translates the entities position to a camera position
        public Vector2 PosToCam(Vector2 p)
        {
            return p - Camera.p;
        }


        //moves along the axis individually so we can slide ourselves around collidables

        //X and Y-based collision physics
        public void AttemptMove(Vector2 amount)
        {
            // X and Y are tried separately, so a blocked axis stops only that axis and the entity
            // slides along walls.
            AttemptAxisMove(new Vector2(amount.X, 0));
            AttemptAxisMove(new Vector2(0, amount.Y));
        }

        public void AttemptAxisMove(Vector2 amount)
        {
            Vector2 old = pos;
            MoveBy(amount);

                // Checks the 3x3 tiles around the entity; a move over a tile per step could pass
                // through walls.
                for (int x = -1; x < 2; x++)
                {
                    for (int y = -1; y < 2; y++)
                    {
                        Tile t = l.GetTile((TileX() - x), (TileY() - y));
                        if (Tile.TileBounds(t.x, t.y).Intersects(MoveBounds())
                            && BlockedByTile(t))
                        {
                            CollideWithTile(t);
                            //calls method for extensions
                            pos = old;
                            return;
                        }
                    }
                }
        }

        //returns if this entity is blocked by this tile
        public virtual bool BlockedByTile(Tile t)
        {
            return !t.IsPassable();
        }

        //Receives collision effects for collision animations (Ignores projectiles -> projectiles get destuctructed through collision)
        public virtual void CollideWithTile(Tile t)
        {
            
        }

        //get the tile pos on the map
        public int TileX() { return l.TileX(pos.X); }
        /// <summary>
        /// Tile Y comes from the feet box, not the sprite centre.
        /// </summary>
        public int TileY() { return l.TileY(MoveBounds().Center.Y); }
        public Tile GetTileOn() { return l.GetTile(TileX(), TileY()); }

        //COLLISION

        public bool Collides(Entity e)
        {
            // A collision needs both bounds to overlap and this entity to be active with collides
            // set; the other entity's flags are ignored.
            if (active && e != this &&
                this.Bounds().Intersects(e.Bounds()))
            {
                return collides;
            }
            return false;
        }
        //allows us to test for entity collisions - returns the entity to DO SOMETHING with
        public void CheckCollisions(List<Entity> el)
        {
            // Every colliding entity gets Touch; the list must not change inside Touch.
            for (int i = 0; i < el.Count; i++)
            {
                if (this.Collides(el[i]))
                {
                    this.Touch(el[i]);
                }
            }
        }

        //DELETES ENTITy
        public void Remove()
        {
            // Only flags the entity; removal from the level happens elsewhere.
            active = false;
            toRemove = true;
        }

        //Runs this function when we touch something! (INHERITED METHOD)
        public virtual void Touch(Entity e)
        {

        }

        //Runs this function whenever we touch this entity (INHERITED)
        public virtual void TouchedBy(Entity e)
        {

        }

        //Positions the entity in the center given a tile position on the map
        public void MoveToTileCenter(int x, int y)
        {
            // Tile size in world pixels with scale truncated to int.
            int tS = (int)Settings.scale * Tile.tS;
            pos = new Vector2(x * tS + tS / 2, y * tS + tS / 2);
        }

        //Used when searching for a random location in which to place this entity, tries to search a clear tile
        public virtual bool CanPassTile(int tile)
        {
            return !(tile == Tile.MOUNTAIN);
        }

        //50 attempts, if cant find after then this entity is removed (kinda stupid)
        public Point FindClearTile()
        {
            int tries = 0;
            int x = 0, y = 0;
            // Picks random tiles, never on the map border, for up to 50 tries.
            while (tries < 50)
            {
                x = r.Next(l.w - 2) + 1;
                y = r.Next(l.h - 2) + 1;
                Tile t = l.GetTile(x, y);
                if (t.CanPass(this) && CanPassTile(t.type))
                {
                    //point in the level where we can pass
                    return new Point(x, y);
                }
                tries++;
            }
            // After 50 failures the entity is flagged for removal and the last tried point is
            // returned anyway.
            Remove();
            return new Point(x, y);//just a position which will kill the entity
        }

        public virtual bool IsLegitSpawn(int x, int y)
        {
            return true;
        }

        //the die yo
        public virtual void Die()
        {
        }

        //Helpful functions to convert vectors to angles and angles to vectors
        public static float VectorToAngle(Vector2 angle)
        {
            // Angle 0 points up (negative Y) and grows clockwise on screen.
            return (float)Math.Atan2(angle.X, -angle.Y);
        }

        public static Vector2 AngleToVector(float angle)
        {
            // Uses its own convention, (-sin, cos), so angle 0 points down; it is not the inverse
            // of VectorToAngle.
            return new Vector2((float)(-Math.Sin(angle)), (float)Math.Cos(angle));
        }
    }
}
