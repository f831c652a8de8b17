/*
 * A window for editing a faction's recruit conditions: minimum level, manual or automatic
 * approval, and the manifesto. OnRefresh takes a clone of the faction's conditions, so edits stay
 * local until Confirm sends them through SetRecruitConditions. The window closes itself when the
 * manager raises UpdatedRecruitConditions, an event it listens to only while shown. Closing it any
 * other way discards the edits.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionRecruitingRestrictions : GUIWindow
    {
        // Auto generated C# commands

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFactionRecruitingRestrictions)
            {
                
            }
        }

        // Auto generated C# fields

        [SerializeField] 
        private Collider buttonClose;
        
        [SerializeField] 
        private Collider buttonMinusLevel;
        
        [SerializeField] 
        private Collider buttonPlusLevel;
        
        [SerializeField] 
        private UILabel labelLevel;
        
        [SerializeField] 
        private Collider buttonInspectionLeft;
        
        [SerializeField] 
        private Collider buttonInspectionRight;
        
        [SerializeField] 
        private UILabel labelInspection;
        
        [SerializeField] 
        private UIInput inputManifesto;
        
        [SerializeField] 
        private Collider buttonConfirm;

        /// <summary>
        /// The working copy that the buttons change directly; it is replaced with a fresh clone on
        /// each refresh.
        /// </summary>
        private FactionRecruitConditions conditions;
        
        protected override void OnInit()
        {
            RegisterInternalEvents();
        }

        protected override void OnShow()
        {
            RegisterExternalEvents();
        }

        protected override void OnHide()
        {
            UnregisterExternalEvents();
        }

        protected override void OnRefresh()
        {
            // The clone keeps level and approval clicks from touching MyFaction's conditions
            // before Confirm. MyFaction must be non-null here.
            conditions = Bean<LocalUserFactionMan>.Instance.MyFaction.RecruitConditions.Clone();
            
            UpdateLabelLevel();
            UpdateLabelInspection();
            UpdateInputManifesto();
        }

        private void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
            UIEventUtils.OnClick(buttonMinusLevel, OnClickButtonMinusLevel);
            UIEventUtils.OnClick(buttonPlusLevel, OnClickButtonPlusLevel);
            // Both arrows call the same handler, since approval only has two states and either
            // direction flips it.
            UIEventUtils.OnClick(buttonInspectionLeft, OnClickButtonInspection);
            UIEventUtils.OnClick(buttonInspectionRight, OnClickButtonInspection);
            UIEventUtils.OnClick(buttonConfirm, OnClickButtonConfirm);
        }

        private void RegisterExternalEvents()
        {
            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            
            factionMan.UpdatedRecruitConditions += OnUpdateRecruitConditions;
        }

        private void UnregisterExternalEvents()
        {
            LocalUserFactionMan factionMan = Bean<LocalUserFactionMan>.Instance;
            
            factionMan.UpdatedRecruitConditions -= OnUpdateRecruitConditions;
        }

        /// <summary>
        /// Confirm does not close the window itself; it closes here once the manager reports the
        /// update.
        /// </summary>
        private void OnUpdateRecruitConditions()
        {
            Finish();
        }

        private void OnClickButtonClose()
        {
            Finish();
        }

        private void OnClickButtonConfirm()
        {
            // Get manifesto from UI input
            
            if (null != inputManifesto)
            {
                // The manifesto is checked before it is assigned. Forbidden text blocks the whole
                // confirm, so the level and approval edits are not sent either.
                string manifesto = inputManifesto.value;
                
                // Check if any arbitrary words are forbidden
                
                if (SensitiveWords.Instance.CheckWordsForbidden(manifesto))
                {
                    // Forbidden words appears
                    UIUtils.ShowSystemErrorMessage(FactionStrings.Recruit.IllegalWordsInManifesto);
                    return;
                }

                conditions.Manifesto = manifesto;
            }
            
            Bean<LocalUserFactionMan>.Instance.SetRecruitConditions(conditions);
        }

        private void OnClickButtonMinusLevel()
        {
            --conditions.Level;
            // The label is refreshed after each step so the text follows the edited copy.
            UpdateLabelLevel();
        }

        private void OnClickButtonPlusLevel()
        {
            ++conditions.Level;
            UpdateLabelLevel();
        }

        private void OnClickButtonInspection()
        {
            conditions.RequiresManualApproval = !conditions.RequiresManualApproval;
            UpdateLabelInspection();
        }

        private void UpdateLabelLevel()
        {
            // When DoesRestrictLevel is false, a fixed no-restriction text replaces the level
            // number.
            if (conditions.DoesRestrictLevel)
            {
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                
                sb.Length = 0;
                
                sb.AppendFormat(FactionStrings.Recruit.LevelRestrictions, conditions.Level);
                
                labelLevel.SetTextEx(sb.ToString());

                ObjectPool<StringBuilder>.Dealloc(sb);
            }
            else
            {
                labelLevel.SetTextEx(FactionStrings.Recruit.NoLevelRestrictions);
            }
        }

        private void UpdateLabelInspection()
        {
            labelInspection.SetTextEx
                (conditions.RequiresManualApproval
                    ? FactionStrings.Recruit.ManualApproval
                    : FactionStrings.Recruit.AutoApproval);
        }

        private void UpdateInputManifesto()
        {
            if (null == inputManifesto)
            {
                return;
            }

            // Both the input value and its label are written, so the field shows the clone's
            // manifesto.
            inputManifesto.value = conditions.Manifesto;
            
            if (null == inputManifesto.label)
            {
                return;
            }

            inputManifesto.label.text = conditions.Manifesto;
        }
    }
}
