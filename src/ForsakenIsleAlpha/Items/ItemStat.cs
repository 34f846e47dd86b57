/*
 * Models item stat bonuses. StatInfo is a named stat kind, and the static fields are the
 * predefined kinds with their display names. ItemStat pairs a kind with a power. ItemStatList
 * collects an item's stats, writes them to a Tooltip as "+power name" lines, and looks them up.
 * Lookups compare the name strings, so two StatInfo values with equal names count as the same
 * stat.
 */
using SurvivalGame;
using SurvivalGame.Crafting;
using System.Collections.Generic;

namespace ForsakenIsleAlpha.Items
{
    public class ItemStat
    {
        public static StatInfo melee = new StatInfo("肉搏伤害");
        public static StatInfo magic = new StatInfo("魔法伤害");
        public static StatInfo ranged = new StatInfo("范围伤害");
        public static StatInfo defence = new StatInfo("防御");
        public static StatInfo fishing = new StatInfo("捕鱼");
        public static StatInfo light = new StatInfo("照亮");
        public static StatInfo movement = new StatInfo("移动速度");
        public static StatInfo slow = new StatInfo("减速");
        public static StatInfo energyRegen = new StatInfo("能量恢复");
        public static StatInfo hpRegen = new StatInfo("生命恢复");

        public StatInfo type;
        public int power;

        public ItemStat(StatInfo type, int power)
        {
            this.type = type;
            this.power = power;
        }

        public string GetName()
        {
            return type.name;
        }

    }
    public class ItemStatList
    {
        public List<ItemStat> stats;

        public ItemStatList()
        {
            stats = new List<ItemStat>();
        }

        public void AddStat(StatInfo type, int power)
        {
            stats.Add(new ItemStat(type, power));
        }

        public void AddTooltipInfo(Tooltip tooltip)
        {
            for (int i = 0; i < stats.Count; i++)
            {
                ItemStat stat = stats[i];
                // For example, a fishing stat with power 5 becomes "+5 捕鱼".
                string line = "+" + stat.power + " " + stat.GetName();
                tooltip.AddLine(line);
            }
        }


        /// <summary>
        /// Matches by name rather than by StatInfo identity, stopping at the first hit.
        /// </summary>
        public bool HasStat(StatInfo type)
        {
            foreach (ItemStat stat in stats)
            {
                if (stat.GetName() == type.name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the power of the first stat whose name matches, so duplicate stats of one kind
        /// are not summed. An absent stat gives 0. The HasStat check runs a separate scan before
        /// this one.
        /// </summary>
        public int GetPower(StatInfo type)
        {
            if (HasStat(type))
            {
                foreach (ItemStat stat in stats)
                {
                    if (stat.GetName() == type.name)
                    {
                        return stat.power;
                    }
                }
            }
            return 0;
        }

    }

    public struct StatInfo
    {
        public string name;
        public StatInfo(string name)
        {
            this.name = name;
        }
    }
}
