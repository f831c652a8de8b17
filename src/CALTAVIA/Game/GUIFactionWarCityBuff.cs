/*
 * An icon that stands for one city buff type and shows a count label built from a localized format
 * string. Init binds it to a buff config and resets the count to zero. SetData instead looks up
 * the first config whose buff type matches and shows a given amount. AddBuff raises the stored
 * Amount, and the Amount setter rewrites the label on every change.
 */
using CALTAVIA.Unity;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionWarCityBuff : GUIView
    {
        public UIUnifiedIcon icon;
        int amount = 0;
        const string buffCountDescStr = "ui.faction.war.city.buff.effect.desc";

        public FactionWarCityBuffType type { get; set; }
        public int buffId;

        public int Amount
        {
            get { return amount; }
            set
            {
                amount = value;
                // Every assignment, including the one in Init, rewrites the count label.
                icon.SetText(UIUnifiedIcon.LabelUsage.Count, Locale.L(buffCountDescStr, amount));
            }
        }

        public void Init(ConfFactionWarCityBuff cityBuff)
        {
            type = cityBuff.BuffType;
            buffId = cityBuff.id;
            Amount = 0;
            icon.Params.ShowTip = true;
            icon.Show(cityBuff);
            icon.SetText(UIUnifiedIcon.LabelUsage.Count, Locale.L(buffCountDescStr, 0));
        }
        
        /// <summary>
        /// SetData writes the amount to the label only and leaves the Amount field as it is, so a
        /// later AddBuff counts up from the stored value.
        /// </summary>
        public void SetData(FactionWarCityBuffType buffType, int amount)
        {
            type = buffType;
            SetActiveEx(true);
            // If no config has this buff type, GetCityBuff returns null and the next BuffType read
            // throws.
            var cityBuff = GetCityBuff(buffType);
            type = cityBuff.BuffType;
            icon.Show(cityBuff);
            icon.SetText(UIUnifiedIcon.LabelUsage.Count, Locale.L(buffCountDescStr, amount));
        }

        public void AddBuff(int deltaAmount)
        {
            Amount += deltaAmount;
            icon.SetText(UIUnifiedIcon.LabelUsage.Count, Locale.L(buffCountDescStr, Amount));
        }

        ConfFactionWarCityBuff GetCityBuff(FactionWarCityBuffType buffType)
        {
            // The scan returns the first match in the config dictionary's own enumeration order.
            var iter = Config.ReadFullDict<ConfFactionWarCityBuff>().Values.GetEnumerator();
            while(iter.MoveNext())
            {
                if (iter.Current.BuffType == buffType)
                {
                    return iter.Current;
                }
            }
            return null;
        }
    }
}
