/*
 * Shows why a locked eidolon cannot be unlocked yet. Setup hides the block for a null or unlocked
 * eidolon. Otherwise it tries three texts in priority order: a localized custom text from config,
 * then an objective progress line, then the level another eidolon must reach. When none applies,
 * the block is hidden.
 */
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonUnlockCondition : CALTAVIA.Unity.GUIView
    {
        [SerializeField] private UnityEngine.GameObject unlockObject;
        [SerializeField] private UILabel label;

        private const string LevelUnlockConditionText = "ui.eidolon.label.level_unlock_condition";
        private const string ObjectUnlockConditionText = "ui.eidolon.label.object_unlock_condition";

        public void Setup(DataEidolon eidolon)
        {
            if (eidolon == null || eidolon.Unlocked)
            {
                Clear();
            }
            else
            {
                unlockObject.SetActiveEx(true);

                string text = string.Empty;
                if (TryGetCustomUnlockConditionText(eidolon, ref text))
                {
                    label.SetTextEx(text);
                }
                else if (TryGetObjectUnlockConditionText(eidolon, ref text))
                {
                    label.SetTextEx(text);
                }
                else if (TryGetChainUnlockConditionText(eidolon, ref text))
                {
                    label.SetTextEx(text);
                }
                else
                {
                    Clear();
                }
            }
        }

        public void Clear()
        {
            unlockObject.SetActiveEx(false);
        }

        /// <summary>
        /// This source wins over the others whenever the config has a non-empty unlock text key.
        /// </summary>
        private bool TryGetCustomUnlockConditionText(DataEidolon eidolon, ref string text)
        {
            if(eidolon == null || eidolon.Conf == null)
            {
                return false;
            }

            if(string.IsNullOrEmpty(eidolon.Conf.unlock_condition_text))
            {
                return false;
            }

            text = Locale.L(eidolon.Conf.unlock_condition_text);
            return true;
        }

        private bool TryGetObjectUnlockConditionText(DataEidolon eidolon, ref string text)
        {
            if (eidolon == null || !eidolon.HasObjectiveCondition)
            {
                return false;
            }
            
            ObjectiveConditionType typeId = 0;
            int objId = 0;
            int conditionValue = 0;
            int currentValue = 0;
            // The currentValue read here is replaced by the out value of the following task check.
            eidolon.GetConditionValues(out typeId, out objId, out conditionValue, out currentValue);

            // 确保进入界面时服务器数据是最新的.
            Bean<TaskMan>.Instance.CheckDataTaskItemFinishValueChange(typeId, objId, conditionValue, conditionValue,
                out currentValue);

            text = TaskTool.FormatTaskProgressDescription(typeId, objId, conditionValue, currentValue, "");
            // The pooled builder may still hold earlier text, so its length is reset before
            // formatting, and it goes back to the pool after ToString.
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.AppendFormat(Locale.L(ObjectUnlockConditionText), text);
            text = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);

            return true;
        }

        /// <summary>
        /// Used only when no custom or objective text applies. It needs the eidolon whose level
        /// unlocks this one, and formats that eidolon's coloured name with the level it must reach.
        /// </summary>
        private bool TryGetChainUnlockConditionText(DataEidolon eidolon, ref string text)
        {
            if (eidolon == null)
            {
                return false;
            }

            DataEidolon unlocker = eidolon.EidolonWhoUnlocksMe;
            if (unlocker == null)
            {
                return false;
            }

            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            sb.AppendFormat(Locale.L(LevelUnlockConditionText), unlocker.NameWithColor, unlocker.LevelNeededToUnlockNext);
            text = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);

            return true;
        }
    }
}
