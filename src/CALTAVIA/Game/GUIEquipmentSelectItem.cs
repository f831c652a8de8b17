using System;
using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentSelectItem : global::CALTAVIA.Unity.UIListItem
    {
        public UIUnifiedIcon icon;
        public UILabel equipment_name;
        public UILabel strengthen_label;
        public UILabel refine_label;
        public UILabel desc_equipped_on;
        public UILabel desc_relation;
        public UILabel desc_score;

        public UILabel desc_attr_add;
        public UILabel btn_label;
        public GameObject btnPutOn;

        private GUIEquipmentList.SelectEquipmentData _data;

        protected override void OnStart()
        {
            InitEventHandler();
        }
        private void InitEventHandler()
        {
            UIEventUtils.OnClick(this.icon, new Action(OnClickEquipmentInfo));
            UIEventUtils.OnClick(btnPutOn, new Action(OnClickPutOn));

        }
        private void OnClickEquipmentInfo()
        {
            if (_data!= null && _data.Equipment!=null)
                CALTAVIA.Game.EquipmentTool.OpenEquipmentInfoFromEquipmentList(_data.Equipment.uuid);

        }
        public void OnClickPutOn()
        {
            if (_data != null && _data.Equipment != null)
                Bean<EquipmentMan>.Instance.CommitPutOnEquipment(_data.Equipment.uuid, _data.Pos);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentList, null);
        }


        public override void OnItemDataUpdated(int i, object d)
        {
            this._data = (GUIEquipmentList.SelectEquipmentData)d;
            if (CALTAVIA.Game.EquipmentTool.IsEquippedOnAnyHero(this._data.Equipment.uuid))
            {
                btn_label.SetTextEx(Locale.L("ui.equip.list.item.btn.change"));
            }
            else
            {
                btn_label.SetTextEx(Locale.L("ui.equip.list.item.btn.put.on"));
            }
            this.icon.Show(this._data.Equipment);
            this.equipment_name.SetTextEx(CALTAVIA.Game.EquipmentTool.GetEquipmentName(this._data.Equipment.uuid));
            this.strengthen_label.SetTextEx(string.Format(StringConstants.LevelTemplate, this._data.Equipment.StrengthenLevel));

            if (_data.Equipment.RefineLevel>0)
            {
                refine_label.SetActiveEx(true);
                refine_label.SetTextEx(string.Format(Locale.L("ui.treasure.refine.level"),      _data.Equipment.RefineLevel));
            }
            else
            {
                refine_label.SetActiveEx(false);

            }

            this.desc_equipped_on.SetTextEx(CALTAVIA.Game.EquipmentTool.GetEquipmentEquippedOnDesc(_data.Equipment.uuid));
            var relateSkill = EquipmentTool.GetEquipmentRelationCountDesc(_data.Pos, _data.Equipment.uuid);
            if (string.IsNullOrEmpty(relateSkill))
            {
                relateSkill = EquipmentTool.GetEquipmentSuitAtiveationDesc(_data.Pos, _data.Equipment.uuid);
            }

            this.desc_relation.SetTextEx(relateSkill);
     
            this.desc_score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(_data.Equipment));

            this.desc_attr_add.SetTextEx(CALTAVIA.Game.EquipmentTool.GetEquipmentAttrDesc(this._data.Equipment.uuid));


        }
    }
}
