using System;
using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentResonanceSuitItem : global::CALTAVIA.Unity.GUIView
    {
        public UIUnifiedIcon icon;
        public UILabel progress;
        public UISlider progress_slider;
        private DataItemEquipment equipment = null;
        private GUIResonance.Page pageType;
        private long uuid;

        public DataItemEquipment Equipment
        {
            get
            {
                return this.equipment;
            }
        }

        public void Init()
        {
            UIEventUtils.OnClick(base.GetComponent<BoxCollider>() as Component, new Action(this.OnClickQuickJumpButton));
        }
        public void SetEquipment(DataItemEquipment argEquipment)
        {
            this.equipment = argEquipment;
        }
        public void RefreshWithSpecificResonanceLv(int resonance_lv)
        {
            if (this.equipment == null)
            {
                return;
            }
            this.icon.Show(this.equipment).SetName(EquipmentTool.GetEquipmentName(this.equipment.uuid), UIUnifiedIcon.Kth._1);
            int strengthenLevel = this.equipment.StrengthenLevel;
            ConfEquipmentStrengthenResonance equipmentResonanceConfWithResonanceLv = Bean<EquipmentMan>.Instance.GetEquipmentResonanceConfWithResonanceLv(resonance_lv);
            if (equipmentResonanceConfWithResonanceLv != null)
            {
                this.progress.SetTextEx(string.Format("{0}/{1}", strengthenLevel, equipmentResonanceConfWithResonanceLv.strengthen_lv));
                this.progress_slider.SetSliderValueEx(((float)strengthenLevel) / ((float)equipmentResonanceConfWithResonanceLv.strengthen_lv));
            }
        }
        public void RefreshWithEquipStrengthenResonanceLv(DataItemEquipment argEquipment, int now_lv, int resonance_lv)
        {
            pageType = GUIResonance.Page.EquipStrengthen;
            RefreshWithEquipCommon(argEquipment, now_lv, resonance_lv, (int level) =>
            {
                ConfEquipmentStrengthenResonance equipmentResonanceConfWithResonanceLv = Bean<ResonanceMan>.Instance.GetEquipmentStrengthenResonanceConf(level);
                return equipmentResonanceConfWithResonanceLv != null ? equipmentResonanceConfWithResonanceLv.strengthen_lv : 0;
            });
        }
        public void RefreshWithEquipRefineResonanceLv(DataItemEquipment argEquipment, int now_lv, int resonance_lv)
        {
            pageType = GUIResonance.Page.EquipRefine;
            RefreshWithEquipCommon(argEquipment, now_lv, resonance_lv, (int level) =>
            {
                ConfEquipmentRefineResonance equipmentResonanceConfWithResonanceLv = Bean<ResonanceMan>.Instance.GetEquipmentRefineResonanceConf(level);
                return equipmentResonanceConfWithResonanceLv != null ? equipmentResonanceConfWithResonanceLv.refine_lv : 0;
            });
        }
        void RefreshWithEquipCommon(DataItemEquipment argEquipment, int now_lv, int resonance_lv, Func<int, int> GetProgressDenominatorFunc)
        {
            if (argEquipment == null)
            {
                return;
            }
            uuid = argEquipment.uuid;
            this.icon.Show(argEquipment).SetName(EquipmentTool.GetEquipmentName(argEquipment.uuid), UIUnifiedIcon.Kth._1);
            int progressDenominator = GetProgressDenominatorFunc(resonance_lv);
            if (progressDenominator != 0)
            {
                progress.SetTextEx(string.Format("{0}/{1}", now_lv, progressDenominator));
                progress_slider.SetSliderValueEx((float)now_lv / (float)progressDenominator);
            }
        }

        public void RefreshWithTreasureStrengthenResonanceLv(DataItemTreasure argTreasure, int now_lv, int resonance_lv)
        {
            pageType = GUIResonance.Page.TreasureStrengthen;
            RefreshWithTreasureCommon(argTreasure, now_lv, resonance_lv);
        }
        public void RefreshWithTreasureRefineResonanceLv(DataItemTreasure argTreasure, int now_lv, int resonance_lv)
        {
            pageType = GUIResonance.Page.TreasureRefine;
            RefreshWithTreasureCommon(argTreasure, now_lv, resonance_lv);
        }
        void RefreshWithTreasureCommon(DataItemTreasure argTreasure, int now_lv, int resonance_lv)
        {
            if (argTreasure == null)
            {
                return;
            }
            uuid = argTreasure.uuid;
            this.icon.Show(argTreasure.TreasureConf).SetName(EquipmentTool.GetEquipmentName(argTreasure.uuid), UIUnifiedIcon.Kth._1);
            progress.SetTextEx(string.Format("{0}/{1}", now_lv, resonance_lv));
            progress_slider.SetSliderValueEx((float)now_lv / (float)resonance_lv);
        }

        private void OnClickQuickJumpButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdResonance, null);
            switch (pageType)
            {
                case GUIResonance.Page.EquipStrengthen :
                    EquipmentTool.OpenEquipmentStrengthen(uuid);
                    break;
                case GUIResonance.Page.EquipRefine :
                    EquipmentTool.OpenEquipmentRefine(uuid);
                    break;
                case GUIResonance.Page.TreasureStrengthen :
                    TreasureTool.OpenTreasureStrengthen(uuid);
                    break;
                case GUIResonance.Page.TreasureRefine :
                    TreasureTool.OpenTreasureRefine(uuid);
                    break;
            }
        }
    }
}
