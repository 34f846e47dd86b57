/*
 * Stores entities in a tree of quarters of the level, so queries scan only the nodes near an area.
 * Insert goes through the root's set, which ignores a repeated entity. Place puts each entity in
 * the deepest child whose bounds wholly contain it, which keeps every entity in exactly one node.
 * A node splits when it holds more than 10 entities and is shallower than 6. Placement uses the
 * bounds at insert time, while Collect tests the current bounds, so a moved entity is found only
 * through its old node until the tree is cleared and filled again.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SurvivalGame.Entities.QuadTree
{
    /// <summary>
    /// Splits the level into quarters so that collision and drawing only look at entities near an
    /// area. An entity inserted twice is kept once, and Retrieve hands each entity back once.
    /// </summary>
    public class QuadTree
    {
        private const int MAXENTITIES = 10, MAXDEPTH = 6;

        private Rectangle bounds;
        private int depth;
        private List<Entity> entities = new List<Entity>();
        private QuadTree[] nodes;
        /// <summary>
        /// Only the root has this set, and children are filled through Place alone.
        /// </summary>
        private HashSet<Entity> contained;

        public QuadTree(Rectangle bounds) : this(bounds, 0)
        {
            contained = new HashSet<Entity>();
        }

        private QuadTree(Rectangle bounds, int depth)
        {
            this.bounds = bounds;
            this.depth = depth;
        }

        public void Clear()
        {
            entities.Clear();
            nodes = null;
            contained.Clear();
        }

        public void InsertList(List<Entity> list)
        {
            foreach (Entity e in list)
                Insert(e);
        }

        public void Insert(Entity e)
        {
            if (contained.Add(e))
                Place(e, e.Bounds());
        }

        private void Place(Entity e, Rectangle r)
        {
            if (nodes != null)
            {
                QuadTree node = NodeFor(r);
                if (node != null)
                {
                    node.Place(e, r);
                    return;
                }
            }

            entities.Add(e);

            // A node splits at its eleventh entity and never splits again. Entities that straddle
            // its quarters stay in its list even past ten.
            if (nodes == null && entities.Count > MAXENTITIES && depth < MAXDEPTH)
                Split();
        }

        private void Split()
        {
            // Odd sizes give the remainder to the right and bottom quarters: width 101 gives 50
            // and 51, so the quarters tile the node exactly.
            int hw = bounds.Width / 2, hh = bounds.Height / 2;
            nodes = new QuadTree[] {
                new QuadTree(new Rectangle(bounds.X, bounds.Y, hw, hh), depth + 1),
                new QuadTree(new Rectangle(bounds.X + hw, bounds.Y, bounds.Width - hw, hh), depth + 1),
                new QuadTree(new Rectangle(bounds.X, bounds.Y + hh, hw, bounds.Height - hh), depth + 1),
                new QuadTree(new Rectangle(bounds.X + hw, bounds.Y + hh, bounds.Width - hw, bounds.Height - hh), depth + 1)
            };

            // Entities that fit wholly inside a quarter move down; the rest stay here.
            List<Entity> old = entities;
            entities = new List<Entity>();
            foreach (Entity e in old)
                Place(e, e.Bounds());
        }

        private QuadTree NodeFor(Rectangle r)
        {
            foreach (QuadTree node in nodes)
                if (node.bounds.Contains(r))
                    return node;
            return null;
        }

        public List<Entity> Retrieve(Rectangle area)
        {
            List<Entity> found = new List<Entity>();
            Collect(area, found);
            return found;
        }

        private void Collect(Rectangle area, List<Entity> found)
        {
            foreach (Entity e in entities)
                if (e.Bounds().Intersects(area))
                    found.Add(e);

            if (nodes != null)
                foreach (QuadTree node in nodes)
                    if (node.bounds.Intersects(area))
                        node.Collect(area, found);
        }
    }
}
