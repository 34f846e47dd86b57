/*
 * Runs the player's survival needs on elapsed time: thirst, hunger, heat and energy, plus health
 * regeneration and starvation damage. Update must be called each frame with the seconds since the
 * last call; it advances separate accumulating timers and steps each stat by whole points when its
 * timer passes a threshold. Each stat is clamped to the range 0 to max. Health changes go through
 * the player's entity (Heal, Hurt), and regeneration amounts come from the player and the player
 * entity's gear.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SurvivalGame
{
    public class Statmanager
    {
        Player p;

        /// <summary>
        /// Seconds between one-point drops: thirst every 7, hunger every 9; heat uses 0.6 to fall
        /// and 0.3 to rise.
        /// </summary>
        float thirstDecay, hungerDecay, heatDecay;
        public int max = 100;
        public int thirst, hunger,heat;
        public float energy;

        float thirstTimer, hungerTimer, hurtTimer, heatTimer;
        float healthRegenRate = 2f;
        float healthRegenTimer;

        float energyRegenTimer;
        int baseEnergyRegen = 3;

        float needHurtTime = 2f;

        public Statmanager(Player p)
        {
            this.p = p;

            thirst = hunger = heat = max;
            energy = max;

            thirstDecay = 7f;
            hungerDecay = 9;

            heatDecay = 0.6f;

            thirstTimer = hungerTimer = 0f;
        }

        /// <summary>
        /// Refills thirst, hunger and heat but leaves energy and all timers unchanged.
        /// </summary>
        public void ResetAll()
        {
            thirst = hunger = heat = max;
        }

        public void Update(float seconds)
        {
            thirstTimer += seconds;
            hungerTimer += seconds;

            // Timers reset to zero rather than subtracting the threshold, so any overshoot past
            // the threshold is dropped.
            if (thirstTimer >= thirstDecay)
            {
                thirstTimer = 0f;
                TakeThirst(1);
            }
            if (hungerTimer >= hungerDecay)
            {
                hungerTimer = 0f;
                TakeHunger(1);
            }

            // Health regenerates only below max life; the heal amount is applied once every 2
            // seconds, not scaled by elapsed time.
            if (p.playerEntity.life < p.playerEntity.GetMaxLife())
            {
                healthRegenTimer += seconds;
                if (healthRegenTimer >= healthRegenRate)
                {
                    p.playerEntity.Heal(GetHealthPerSec());
                    healthRegenTimer = 0f;
                }
            }

            if (energy < max)
            {
                // Energy scales with frame time: at base 3 plus 0 player regen, a 0.5 second frame
                // adds 1.5.
                float add = GetEnergyPerSec() * seconds; //should be 3 energy per second
                AddEnergy(add);
            }

            CheckHeat(seconds);
            CheckNeeds(seconds);
        }

        private void CheckHeat(float seconds)
        {
            // Inverts the entity's tile light, so this value is zero or below only when the light
            // is 1 or more.
            float tileLight = 1-p.playerEntity.GetTileLight();
            // At light 1 or above, heat falls 1 point every 0.6 s; otherwise it rises 1 point
            // every 0.3 s. Both branches share heatTimer.
            if (tileLight <= 0f)
            {
                heatTimer += seconds;
                if (heatTimer >= heatDecay)
                {
                    heatTimer = 0f;
                    TakeHeat(1);
                }
            }
            else
            {
                heatTimer += seconds;
                if (heatTimer >= heatDecay / 2)
                {
                    heatTimer = 0f;
                    AddHeat(1);
                }
            }
        }

        public void Draw(SpriteBatch b)
        {
        }

        /// <summary>
        /// Adding clamps the stat to max; the Take methods below clamp it to zero.
        /// </summary>
        public void AddHeat(int amount)
        {
            if (heat + amount < max)
            {
                heat += amount;
            }
            else
            {
                heat = max;
            }
        }

        public void AddEnergy(float amount)
        {
            if (energy + amount < max)
            {
                energy += amount;
            }
            else
            {
                energy = max;
            }
        }

        public void AddHunger(int amount)
        {
            if (hunger + amount < max)
            {
                hunger += amount;
            }
            else
            {
                hunger = max;
            }
        }

        void TakeHunger(int amount)
        {
            hunger -= amount;
            if (hunger <= 0) hunger = 0;
        }

        void TakeThirst(int amount)
        {
            thirst -= amount;
            if (thirst <= 0) thirst = 0;
        }

        public void TakeEnergy(int amount)
        {
            energy -= amount;
            if (energy <= 0f) energy = 0f;
        }

        void TakeHeat(int amount)
        {
            heat -= amount;
            if (heat <= 0) heat = 0;
        }

        /// <summary>
        /// Deals 1 damage every 2 seconds while thirst or hunger is empty; heat at zero does not
        /// hurt here. hurtTimer is not reset when needs recover, so leftover time carries into the
        /// next starvation.
        /// </summary>
        void CheckNeeds(float seconds)
        {
            if (thirst <= 0 || hunger <= 0)
            {
                hurtTimer += seconds;
                if (hurtTimer >= needHurtTime)
                {
                    hurtTimer = 0f;
                    p.playerEntity.Hurt(1);
                }
            }
        }

        public int GetEnergyPerSec()
        {
            return baseEnergyRegen + p.GetEnergyRegen();
        }

        /// <summary>
        /// Sums the hpRegen stat across the player entity's gear.
        /// </summary>
        public int GetHealthPerSec()
        {
            return p.playerEntity.gear.GetTotalStat(ForsakenIsleAlpha.Items.ItemStat.hpRegen);
        }
    }
}
