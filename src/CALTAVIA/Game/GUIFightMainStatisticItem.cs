/*
 * Fills one row of the fight damage ranking list from a DamageStatisticForUI. It caches the last
 * values written, so labels and objects are touched only when something changed.
 */
using UnityEngine;
using Client.Character;
using Client;
using CALTAVIA.Unity;
using Unity = CALTAVIA.Unity;
using Unique;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIFightMainStatisticItem : UIListItem
    {
        public UILabel lbName;
        public UILabel lbDamage;
        public UILabel lbDead;
        public UILabel lbOffline;

        /// <summary>
        /// lastRank, lastRatio and lastDamage start at -1, so the first SetData always writes the
        /// name and damage text.
        /// </summary>
        private string  lastName        = "";
        private int     lastRank        = -1;
        private float   lastRatio       = -1;
        private long    lastDamage      = -1;
        /// <summary>
        /// Starting at true means the first call toggles lbOffline or lbDead only when the incoming
        /// flag is false.
        /// </summary>
        private bool    lastOffline     = true;
        private bool    lastDead        = true;

        protected override void OnStart()
        {
        }

        public void SetData(int index, DamageStatisticForUI info)
        {
            int idx = index;
            string sIdx = idx.ToString();

            // Rank 0 shows the localized no-rank text instead of a number.
            if(idx == 0)
            {
                sIdx = Locale.L("common_rank_none");
            }

            if(lastName != info.name || lastRank != idx)
            {
                lbName.text = info.isSelf ? string.Format(">{0}.{1}", sIdx, info.name) : string.Format("{0}.{1}", sIdx, info.name);
                lastName = info.name;
                lastRank = idx;
            }
            // A total of zero counts as 100%. Otherwise 250 out of 1000 gives 25.0 and, when
            // ratios are shown, the text 250(25.0%).
            float rat = (info.total == 0) ? 100.0f : (float)(info.damage * 100.0/info.total);
            float rat_delta = lastRatio - rat;
            if(!ExtendedFloat.IsZero(rat_delta) || lastDamage != info.damage)
            {
                string ratString = info.isShowRatio ? string.Format("({0:F1}%)", rat) : "";
                lbDamage.text = string.Format("{0}{1}", info.damage.ToString(), ratString);
                lastRatio = rat;
                lastDamage = info.damage;
            }
            if(lastOffline != info.isOffline)
            {
                lbOffline.gameObject.SetActive(info.isOffline);
                lastOffline = info.isOffline;
            }
            // Offline takes priority: the dead label shows only for a player who is dead and still
            // online.
            if(lastDead != (info.isDead && !info.isOffline))
            {
                lbDead.gameObject.SetActive(info.isDead && !info.isOffline);
                lastDead = info.isDead && !info.isOffline;
            }
        }
    }
}
