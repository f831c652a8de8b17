/*
 * Shows one captain upgrade condition, or hides itself when given null. The condition's progress
 * text, a satisfied flag and, for conditions needing a fight, a fight button are displayed. The
 * condition is stored so a fight-button click can enter the dungeon.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainEvolveConditionText : MonoBehaviour
    {
        public UILabel conditionLabel;
        public GameObject satisfiedFlag;
        public GameObject btnFight;

        private ConfCaptainGrade.UpgradeCondition upgradeCondition = null;

        /// <summary>
        /// The click is registered once in Start; Refresh can run before or after it.
        /// </summary>
        void Start()
        {
            UIEventUtils.OnClick(btnFight, OnClickBtnFight);
        }

        public void Refresh(ConfCaptainGrade.UpgradeCondition condition)
        {
            upgradeCondition = condition;
            if(condition == null)
            {
                gameObject.SetActiveEx(false);
            }
            else
            {
                gameObject.SetActiveEx(true);
                conditionLabel.SetTextEx(CaptainTool.FormatCaptainUpgradeConditionProgressDescription(condition));
                satisfiedFlag.SetActiveEx(CaptainTool.IsCaptainUpgradeConditionSatisfed(condition));
                btnFight.SetActiveEx(CaptainTool.IsCaptainUpgradeConditionNeedFight(condition));
            }
        }

        private void OnClickBtnFight()
        {
            // Only dungeon-type conditions act; the condition's param is passed to
            // CommitDungeonEnter as a TaskDungeon entry.
            if(upgradeCondition != null && upgradeCondition.condition_type == ConfCaptainGrade.UpgradeConditionType.UPGRADE_CONDITION_DUNGEON)
            {
                Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.TaskDungeon, upgradeCondition.param, 0, 0);
            }
        }
    }
}
