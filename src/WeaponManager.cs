/*
 * Chooses and draws the sprite shown in the player entity's hand, rotated with the attack swing.
 * Update caches the swing angle from the entity's attack percent, and Draw places the texture at
 * the entity's camera position, pushed along that angle and shifted sideways while fishing. The
 * sprite index comes from GetWeapon and indexes Art.i.weapons.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SurvivalGame.Entities;
using SurvivalGame.Items;

namespace SurvivalGame
{
    public class WeaponManager
    {
        PlayerEntity p;

        float rot;
        float attackrot = 90;

        public WeaponManager(PlayerEntity p)
        {
            this.p = p;
        }

        public void Init()
        {

        }

        public void Update(float seconds)
        {
            rot = GetRotation();
        }

        /// <summary>
        /// The swing runs from 90 degrees at the start to 0 at 100 percent: at 25 percent, 90 -
        /// 90*0.25 = 67.5. The sign follows Xflip, and any percent of 0 or below returns 0.
        /// </summary>
        public float GetRotation()
        {
            if (p.GetAttackPercent() <= 0f) return 0f;

            float angle = attackrot - attackrot * (p.GetAttackPercent() / 100);

            return p.Xflip()?angle:-angle;
        }

        public void Draw(SpriteBatch b)
        {
            // The sprite is offset 10 pixels along the rotation direction, rotated about pixel
            // (12, 12), and drawn at a depth just under the entity's own.
            b.Draw(GetTex(), p.PosToCam(p.pos) + AngleToVector(MathHelper.ToRadians(rot))*10 + GetPos(), null, Color.White, MathHelper.ToRadians(rot), new Vector2(12, 12), Settings.scale, p.effect(), p.depth-0.0001f);
        }

        /// <summary>
        /// Returns atan2(x, -y), so (0, -1) gives 0.
        /// </summary>
        public float VectorToAngle(Vector2 angle)
        {
            return (float)Math.Atan2(angle.X, -angle.Y);
        }

        Vector2 GetPos()
        {
            int dist = 15;
            if (p.IsFishing())
            {

                return p.Xflip() ? new Vector2(-dist, 0) : new Vector2(dist, 0);
            }

            return Vector2.Zero;
        }

        public Vector2 AngleToVector(float angle)
        {
            // Angle 0 gives (0, 1), pointing down the screen.
            return new Vector2((float)-Math.Sin(angle), (float)Math.Cos(angle));
        }

        /// <summary>
        /// Checked in order: fishing gives 8, a HoldItem gives its own sprite, a torch gives 9,
        /// anything else 0.
        /// </summary>
        public int GetWeapon()
        {
            if (p.IsFishing())
            {
                return 8;
            }

            Item i = p.holding;
            if (i is HoldItem)
            {
                HoldItem h = (HoldItem)i;
                return h.WeaponSprite();
            }
            if (p.HoldingTorch())
            {
                return 9;
            }

            return 0;
        }

        public Texture2D GetTex()
        {
            int i = GetWeapon();
            return Art.i.weapons[i];
        }

        /// <summary>
        /// Returns 0 when nothing is held.
        /// </summary>
        int GetItemSprite()
        {
            if (p.holding != null) return p.holding.GetSprite();
            else return 0;
        }

    }
}
