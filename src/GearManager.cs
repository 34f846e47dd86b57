/*
 * Tracks equipped gear in three Inventory objects: one armour slot, two accessory slots and a
 * five-slot ammo bag. Ammo is looked up by the subtype string of an AmmoResource, scanning the bag
 * and taking the first match. Defence and stat queries read each slot as an ArmourItem and count
 * an empty slot as 0. The single-stat getters read only the armour slot, while GetTotalStat and
 * GetHighestStat combine it with both accessories.
 */
using System.Collections.Generic;
using SurvivalGame.Entities.Projectiles;
using SurvivalGame.Items;
using SurvivalGame.Items.Resources;
using ForsakenIsleAlpha.Items;

namespace SurvivalGame
{
    public class GearManager
    {
        public Inventory gear = new Inventory(1);
        public Inventory accs = new Inventory(2);

        public Inventory ammoBag = new Inventory(5);


        public void Update(float seconds) {
        }

        public int GetAmmoDamage(string ammo) {
            // FindAmmoIndex also returns 0 when nothing matches. The check comes first so a real
            // slot 0 can be told from a miss, which returns 0 damage.
            if (!ContainsAmmo(ammo))
                return 0;

            int index = FindAmmoIndex(ammo);
            AmmoResource res = (AmmoResource)ammoBag.GetItem(index).res;  

            return res.damage;        
        }

        public bool ContainsAmmo(string ammo) {
            foreach (Item i in ammoBag.items) {
                if(i!=null)
                    if (i.res is AmmoResource && ((AmmoResource)i.res).subtype == ammo)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the projectile of the first bag slot holding that ammo subtype, or
        /// Projectile.melee when none does.
        /// </summary>
        public ProjectileType GetProjectileType(string ammo) {
            foreach (Item i in ammoBag.items) {
                if (i!=null && i.res is AmmoResource && ((AmmoResource)i.res).subtype == ammo)
                    return ((AmmoResource)i.res).projectile;
            }
            return Projectile.melee;
        }

        public void RemoveAmmoType(string ammo) { ammoBag.RemoveAmount(FindAmmoIndex(ammo),1); }

        /// <summary>
        /// Scans slots 0 to maxItems-1 in order, skipping empty and non-ammo slots. Index 0 means
        /// either a match in the first slot or no match at all.
        /// </summary>
        public int FindAmmoIndex(string ammo) {
            for (int x = 0; x < ammoBag.maxItems; x++) {
                Item i = ammoBag.GetItem(x);
                if (i != null && i.res is AmmoResource)
                {
                    if (((AmmoResource)i.res).subtype == ammo)
                        return x;
                }
            }
            return 0;
        }


        /// <summary>
        /// Counts the armour slot and both accessories.
        /// </summary>
        public int TotalDefence()
        {
            int total = 0;
                total += GetDefOnSlot(0);
                total += GetDefOnAcc(0);
                total += GetDefOnAcc(1);
            return total;
        }

        public Inventory GetGear() { return gear; }
        public Inventory GetAccs() { return accs; }

        private int GetDefOnSlot(int slot)
        {
            // An empty slot gives 0 before the cast to ArmourItem is tried.
            if (slot > gear.maxItems || gear.GetItem(slot)==null)
                return 0;
            return GetSlot(slot).GetDef();
        }

        private int GetDefOnAcc(int slot)
        {
            if (slot > accs.maxItems || accs.GetItem(slot)==null)
                return 0;

            return GetAcc(slot).GetDef();
        }

        private ArmourItem GetSlot(int slot) { return (ArmourItem)gear.GetItem(slot); }
        private ArmourItem GetAcc (int slot) { return (ArmourItem)accs.GetItem(slot); }

        /// <summary>
        /// Maps combined slot numbers onto the inventories: 0 is the armour slot, 1 and 2 are the
        /// accessories, and anything else gives null.
        /// </summary>
        private ArmourItem GetItemSlot(int slot) {
            if (slot == 0)
                return GetSlot(0);
            if (slot == 1)
                return GetAcc(0);
            if (slot == 2)
                return GetAcc(1);

            return null;
        }

        public int GetHatSprite() {
            if (gear.GetItem(0) == null)
                return -1;

            ArmourItem a = GetSlot(0);
            return a.GetArmourSprite();
        }

        public int GetFishing() {
            return GetStatPower(0, ItemStat.fishing);
        }

        public int GetRanged()
        {
            return GetStatPower(0,ItemStat.ranged);
        }
        public int GetMelee()
        {
            return GetStatPower(0, ItemStat.melee);
        }
        public int GetMoveSpeed() {
            return GetStatPower(0, ItemStat.movement);
        }
        public int GetMagic() {
            return GetStatPower(0, ItemStat.magic);
        }
        public int GetEnergyRegen() {
            return GetStatPower(0, ItemStat.energyRegen);
        }

        public int GetTotalStat(StatInfo stat) {
            // Armour 3, a first accessory of 5 and an empty second accessory give a total of 8.
            return GetStatPower(0,stat)+GetAccPower(0,stat)+GetAccPower(1,stat);
        }
        public int GetHighestStat(StatInfo stat) {
            // Starts from the armour value and keeps any larger accessory value, so the same
            // example gives 5, and all-empty slots give 0.
            int power = GetStatPower(0, stat);
            if(GetAccPower(0,stat)>power)
                power = GetAccPower(0,stat);
            if(GetAccPower(1,stat)>power)
                power = GetAccPower(1,stat);
            return power;
        }

        private bool ArmourInSlot(int slot) { return GetSlot(slot) != null; }
        private bool AccInSlot(int slot) { return GetAcc(slot) != null; }

        private byte GetStatImmune(int slot) {
            if (GetItemSlot(slot) != null)
                return GetItemSlot(slot).GetStatusImmune();
            // A slot with no item yields 255.
            return 255;
        }

        private int GetStatPower(int slot, StatInfo type){

            if (!ArmourInSlot(slot))
                return 0;
            return GetSlot(slot).GetStatPower(type);
        }

        private int GetAccPower(int slot, StatInfo type){
            if (!AccInSlot(slot))
                return 0;
            return GetAcc(slot).GetStatPower(type);
        }

        /// <summary>
        /// Always holds three entries, ordered armour, first accessory, second accessory.
        /// </summary>
        public List<byte> GetAllStatImmunes(){
            List<byte> imms = new List<byte>();
            for(int x = 0;x<3;x++)
                imms.Add(GetStatImmune(x));
            return imms;
            
        }
        
    }
}
