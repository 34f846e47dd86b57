/*
 * Wraps a tool resource as a non-stacking held item that wears down with use. Durability starts at
 * the resource's maximum, drops by one on each attack or depletion call, and is drawn as a bar
 * under the item icon. Interacting with a tile goes to the resource first, then to the base item.
 * ToolType holds shared static tool kinds, each with a list of tile ids it works on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SurvivalGame;
using SurvivalGame.TileEngine;
using SurvivalGame.world;
using SurvivalGame.Items.Resources;
using SurvivalGame.Entities;
using SurvivalGame.GUI;

namespace SurvivalGame.Items
{
    public class ToolItem : HoldItem
    {
        public ToolType type;
        public int dura, maxDura;

        /// <summary>
        /// The resource must be a ToolResource, or the casts here throw InvalidCastException; its
        /// tier is also shown as a tooltip line.
        /// </summary>
        public ToolItem(Resource res):base(res)
        {
            maxDura = ((ToolResource)res).dura;
            dura = maxDura;
            this.type = ((ToolResource)res).toolType;

            stacks = false;
            this.res = res;

            tooltip.AddLine("威力 " + ((ToolResource)res).tier);
        }

        public override string GetResType()
        {
            return "工具";
        }

        public override int WeaponSprite()
        {
            return ((ToolResource)res).holdSprite;
        }

        public override void DrawToolTip(SpriteBatch b, Vector2 p, float d)
        {
            base.DrawToolTip(b, p, d);
        }

        public override void Draw(SpriteBatch b, Vector2 p, float d)
        {
            b.Draw(Art.i.items[GetSprite()], p, null, Color.White, 0, new Vector2(8, 8), Settings.scale, SpriteEffects.None, d );
            DrawDura(b, p, d);
            base.Draw(b, p, d);
        }

        public override void Deplete()
        {
            // With one durability left the item is flagged as depleted instead of dropping to
            // zero, so dura stays at 1; for example dura 3 goes 3, 2, 1 and the next call sets
            // depleted.
            if (dura - 1 <= 0)
                depleted = true;
            else
                dura--;
            base.Deplete();
        }

        public override void InteractOn(Level l, Tile t, PlayerEntity p)
        {
            res.InteractOn(l, t, p);
            base.InteractOn(l, t, p);
        }

        public override int GetValue()
        {
            return dura;
        }

        public override void SetValue(int val)
        {
            // Any negative value restores full durability, so -1 resets the tool to maxDura.
            if (val < 0)
                dura = maxDura;
            else
                dura = val;
        }

        public override void OnAttackWith()
        {
            Deplete();
            base.OnAttackWith();
        }

        void DrawDura(SpriteBatch b, Vector2 p, float depth)
        {
            // The bar is 35 px wide and centered on p. A 41x9 dark frame sits 3 px outside it,
            // then a black track, then a green fill whose width follows GetPercent, each at a
            // slightly greater depth than the last. At 20 of 40 durability the fill is (int)(35 *
            // 0.5) = 17 px.
            int w = 35;
            b.Draw(Art.i.square, new Rectangle((int)p.X - (w / 2) - 3, (int)p.Y + 15 - 3, w + 6, 9), null, Color.DarkSlateGray, 0, Vector2.Zero, SpriteEffects.None, depth + .00001f);
            b.Draw(Art.i.square, new Rectangle((int)p.X - (w / 2), (int)p.Y + 15, w, 3), null, Color.Black, 0, Vector2.Zero, SpriteEffects.None, depth + .00002f);
            b.Draw(Art.i.square, new Rectangle((int)p.X - (w / 2), (int)p.Y + 15, (int)((w * (GetPercent() / 100f))), 3), null, Color.SpringGreen, 0, Vector2.Zero, SpriteEffects.None, depth + .00003f);

        }

        public float GetPercent()
        {
            return ((float)dura / this.maxDura) * 100f;
        }

        public override int GetTileDamage()
        {
            return ((ToolResource)res).tier;
        }
    }


   


    public class ToolType
    {
        public static ToolType axe;
        public static ToolType hoe;
        public static ToolType pick;
        public static ToolType shovel;
        public static ToolType knife;

        public int weaponSprite;

        struct TileInteracts
        {
            public TileInteracts(int on, int to)
            { 

            }
        }
        int[] effectiveOn;

        public ToolType(string name, int weaponSprite, int[] effectiveOn)
        {
            
            this.effectiveOn = effectiveOn;
            this.weaponSprite = weaponSprite;
        }

        /// <summary>
        /// Linear scan of effectiveOn; an empty list, as the hoe, shovel and knife have, always
        /// gives false.
        /// </summary>
        public bool EffectOnTile(int tile)
        {
            if (this.effectiveOn.Length < 1)
                return false;

            foreach (int b in this.effectiveOn)
            {
                if (tile == b)
                {
                    return true;
                }
            }
            return false;
        }

        static ToolType()
        {
            axe = new ToolType("斧",1, new int[1] { Tile.TREE});
            hoe = new ToolType("锄", 4, new int[0] { });
            shovel = new ToolType("铲", 3, new int[0] { });
            pick = new ToolType("镐", 2, new int[1] { Tile.STONE });
            knife = new ToolType("刀", 5, new int[0] { });

        }
    }

 

}
