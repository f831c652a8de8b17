/*
 * Shows one dungeon of a chapter as a list cell: name, 1-based position, reward points, monster
 * icon, HP gauge and progress, recommended fight power, top contributor and state markers.
 * Selection is shared by every cell through the static SelectedIndex. Each bind sets the toggle by
 * comparing its row index with that value, so a cell's toggle reflects a changed selection only
 * after it is bound again.
 */
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIFactionRoutineDungeonListItem : UIListItem {
        [SerializeField]
        UILabel labelName;
        [SerializeField]
        UILabel labelOrdinal;
        [SerializeField]
        UILabel labelProgress;
        [SerializeField]
        UILabel labelFightPower;
        [SerializeField]
        UILabel labelDungeonPoint;
        [SerializeField]
        UILabel labelTopContributer;
        [SerializeField]
        UISprite monsterSprite;
        [SerializeField]
        UISprite monsterHpGauge;
        [SerializeField]
        GameObject goAlive;
        [SerializeField]
        GameObject goFinished;
        [SerializeField]
        GameObject goRecommendation;

        DataFactionRoutineDungeon currentlyDisplaying;

        /// <summary>
        /// Static, so a single selected row index applies to every cell of this type.
        /// </summary>
        public static int SelectedIndex { get; set; }

        public override void OnItemDataUpdated(int i, object d) {
            base.OnItemDataUpdated(i, d);

            // Set before the null check, so empty rows also update their toggle.
            SetToggleChecked(i == SelectedIndex);

            // assume DataFactionRoutineDungeon
            currentlyDisplaying = d as DataFactionRoutineDungeon;
            if (currentlyDisplaying == null) {
                Clear();
                return;
            }

            labelName.SetTextEx(currentlyDisplaying.Name);
            // Shows the row index plus one, so the first row reads 1.
            labelOrdinal.SetTextEx(i + 1);
            labelDungeonPoint.SetTextEx(currentlyDisplaying.RewardPoint);
            monsterSprite.SetSpriteEx(currentlyDisplaying.MonsterIcon);
            goAlive.SetActiveEx(!currentlyDisplaying.Finished);
            // Progress is in ten-thousandths of a percent (the unreported 1000000 is 100%) and is
            // raised to at least 1%. Example: 250000 gives 25, fill 0.25, label "25"; 0 shows as 1%.
            var monsterHpPercentage = currentlyDisplaying.Progress / 10000f;
            if (monsterHpPercentage < 1f) {
                monsterHpPercentage = 1f;
            }
            if (monsterHpGauge != null) {
                // Fill is the percentage divided by 100, so 25 gives 0.25; because of the 1% floor
                // the gauge never drops below 0.01.
                monsterHpGauge.fillAmount = monsterHpPercentage / 100f;
            }
            // The same pooled builder serves two labels, so its length is reset before each
            // format.
            StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
            builder.Length = 0;
            builder.AppendFormat(FactionRoutineDungeonStrings.DungeonRecommendedFightPower, currentlyDisplaying.RecommendedFightPower);
            labelFightPower.SetTextEx(builder.ToString());
            builder.Length = 0;
            // The cast truncates, so 25.7 shows as 25.
            builder.AppendFormat(FactionRoutineDungeonStrings.Progress, (int)monsterHpPercentage);
            labelProgress.SetTextEx(builder.ToString());
            ObjectPool<StringBuilder>.Dealloc(builder);
            goFinished.SetActiveEx(currentlyDisplaying.Finished);
            labelTopContributer.SetTextEx(currentlyDisplaying.FatalAttackBlower);
            goRecommendation.SetActiveEx(currentlyDisplaying.ShallRecommend);
        }

        /// <summary>
        /// Leaves the progress label, top contributor label and HP gauge as they were.
        /// </summary>
        void Clear() {
            labelName.SetTextEx(string.Empty);
            labelOrdinal.SetTextEx(string.Empty);
            labelDungeonPoint.SetTextEx(string.Empty);
            labelFightPower.SetTextEx(string.Empty);
            if (monsterSprite != null) {
                monsterSprite.spriteName = string.Empty;
            }
            goAlive.SetActiveEx(false);
            goFinished.SetActiveEx(false);
            goRecommendation.SetActiveEx(false);
        }
    }
}
