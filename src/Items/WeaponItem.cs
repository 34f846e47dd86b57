/*
 * Wraps a weapon resource as a non-stacking held item whose stats are read from the resource on
 * demand. The constructor copies the ammo settings and the weapon type string, then writes damage,
 * speed and knockback into the tooltip, tinting it when ammo is needed. Damage dealt adds a player
 * bonus chosen by the type string, and tile interaction goes to the resource before the base item.
 */
using SurvivalGame.Entities.Projectiles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Items.Resources;
using SurvivalGame.TileEngine;
using SurvivalGame.Entities;
using SurvivalGame.world;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame.Items
{
    /// <summary>
    /// 武器
    /// </summary>
    public class WeaponItem : HoldItem
    {
        public Resource ammoRes;
        private static System.Random r = new System.Random();


        public string ammoType;
        public string type;

        

        /// <summary>
        /// The resource must be a WeaponResource; every stat getter below casts res to it.
        /// </summary>
        public WeaponItem(Resource res)
            : base(res)
        {
            stacks = false;
            
            this.res = res;

            ammoType = ((WeaponResource)res).ammoType;
            ammoRes = ((WeaponResource)res).ammoRes;

            this.type = ((WeaponResource)res).type;

            tooltip.AddLine("攻击 " + this.GetMinDmg());
            tooltip.AddLine("速度 " + this.GetAtkPerSecond());
            tooltip.AddLine("击退 " + this.GetKnockback());
            if (this.RequiresAmmo())
            {
                this.tooltip.SetColor(Color.Goldenrod);
                tooltip.AddLine("需要弹药:" + this.ammoType);
            }
        }

        public override int GetSprite()
        {
            return res.sprite;
        }

        public override string GetName()
        {
            return res.name;
        }

        float GetDPS()
        {
            // The sum is halved in integer arithmetic before it becomes a float, so minimum 3 and
            // maximum 6 give 4, not 4.5.
            float dmg = (this.GetMinDmg() + this.GetMaxDmg()) / 2;
            return (this.GetAtkPerSecond() * dmg);
        }
        float GetAtkPerSecond()
        {
            // The inverse of the per-attack time gives attacks per second, rounded to two
            // decimals: 0.3 gives 3.33.
            return (float)System.Math.Round(1.0f / this.GetAtackSpeed(), 2);
        }

        public override Resource GetRes()
        {
            return this.res;
        }

        public override float GetAtackSpeed()
        {
            return ((WeaponResource)res).atkSpeed;
        }
        int GetMinDmg()
        {
            return ((WeaponResource)res).minAttack;
        }
        int GetMaxDmg()
        {
            return ((WeaponResource)res).maxAttack;
        }

        public override int WeaponSprite()
        {
            return ((WeaponResource)res).weaponSprite;
        }
        public ProjectileType GetProjectileType()
        {
            return ((WeaponResource)res).projectile;
        }
        public int GetKnockback()
        {
            return ((WeaponResource)res).knockback;
        }

        public override string GetResType()
        {
            return "武器";
        }

        public bool RequiresAmmo()
        {
            // Either a specific ammo resource or an ammo type string is enough to need ammo.
            if (this.ammoRes != null)
                return true;
            else if (ammoType != null)
                return true;
            else
                return false;
        }
        public bool RequiresAmmoType()
        {
            return this.ammoType != null;
        }
        public bool RequiresResource()
        {
            return ((WeaponResource)res).ammoRes != null;
        }

        public bool RequiresEnergy()
        {
            // Only the type string that GetDamage pairs with ItemStat.magic can cost energy; other
            // types return false even with a positive energyReq.
            if (type != "魔法")
                return false;
            return ((WeaponResource)res).energyReq > 0;
        }

        public int GetEnergyReq()
        {
            return ((WeaponResource)res).energyReq;
        }

        public override void Draw(SpriteBatch b, Vector2 p, float d)
        {
            b.Draw(Art.i.items[GetSprite()], p, null, Color.White, 0, new Vector2(8, 8), Settings.scale, SpriteEffects.None, d );

            base.Draw(b, p, d);
        }
        public override void DrawToolTip(SpriteBatch b, Vector2 p, float d)
        {
            base.DrawToolTip(b, p, d);
        }

        public override int GetValue()
        {
            return 1;
        }

        public override int GetDamage(PlayerEntity p)
        {
            // Starts from minimum damage and adds one player bonus picked by the type string:
            // ranged gear, melee gear, or the total magic stat. The strings are exclusive, so at
            // most one bonus applies, and any other type deals bare minimum damage. For example,
            // min 5 with melee gear 3 gives 8.
            int damage = GetMinDmg();
            if (type == "远程")
            {
                damage += p.gear.GetRanged();
            }
            if (type == "近战")
            {
                damage += p.gear.GetMelee();
                
            }
            if (type == "魔法")
            {
                damage += p.GetStatTotal(ItemStat.magic);
                
            }
            return damage;
        }

        protected override int GetToolTipH()
        {
            return 4;
        }

        public override void InteractOn(Level l, Tile t, PlayerEntity p)
        {
            res.InteractOn(l, t, p);
            base.InteractOn(l, t, p);
        }
    }
}
