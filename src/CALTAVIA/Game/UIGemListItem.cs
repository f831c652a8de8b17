/*
 * Row in a gem picking list that shows the gem's icon, base attributes, suit state, hero relation
 * text and the hero wearing it. An equipped gem shows the exchange button and an unequipped one
 * shows the choose button; both call onClick with the gem. The info button opens the gem's info
 * from the equip list.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{   
    public class UIGemListItem:UIListItem
    {
        /// <summary>
        /// enable is passed inverted to SetDarkenEx and as is to SetButtonScaleEnableEx, for
        /// whichever button is visible; suitActived and relationInfo are shown as given.
        /// </summary>
        public class ItemData
        {
            public DataItemGem gem;
            public string suitActived;
            public bool enable;
            public Action<DataItemGem> onClick;
            public string relationInfo;
        }

        public UILabel equipInfo;
        public GUIGemBaseAttribute attrs;
        public GUIIconInOne icon;
        public GameObject btnChoose;
        public GameObject btnExchange;
        public UITransformStatus status;
        public UILabel suitActived;
        public GameObject btnGemInfo;
        public UILabel heroRelationInfo;

        public override bool IsRightItemForData(object d)
        {
            return d is ItemData;
        }
        protected override void OnStart()
        {
            base.OnStart();
            btnChoose.OnClick(OnChooseClicked);
            btnExchange.OnClick(OnChooseClicked);
            btnGemInfo.OnClick(OnClickGemInfo);
        }
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            var data = d as ItemData;

            if (data != null && data.gem != null)
            {
                // The equipped hero decides which of the two buttons shows and whether the equip
                // caption appears.
                var hero = data.gem.GetEquipedHero();

                if (hero != null)
                {
                    equipInfo.SetActiveEx(true);
                    equipInfo.SetTextEx(Locale.L("ui.equipment.equipped.on", hero.Name));
                    btnExchange.SetActiveEx(true);
                    btnChoose.SetActiveEx(false);
                    btnExchange.SetDarkenEx(!data.enable);
                    btnExchange.SetButtonScaleEnableEx(data.enable);
                }
                else
                {
                    btnChoose.SetActiveEx(true);
                    btnChoose.SetDarkenEx(!data.enable);
                    btnChoose.SetButtonScaleEnableEx(data.enable);
                    btnExchange.SetActiveEx(false);
                    equipInfo.SetActiveEx(false);
                }
                if(status)
                    status.SetStatus(string.IsNullOrEmpty(data.suitActived) ? "1" : "2", true, true);
                suitActived.SetTextEx(data.suitActived);
                heroRelationInfo.SetTextEx(data.relationInfo);
                icon.Show(data.gem,false);
                attrs.SetValues(data.gem);
            }
        }
        public void OnChooseClicked()
        {
            // DataItem is dereferenced without a check, so this relies on the row having been
            // given data.
            var data = DataItem.data as ItemData;
            if (data != null)
            {
                if (data.onClick != null)
                {
                    data.onClick(data.gem);
                }
            }
        }

        public void OnClickGemInfo()
        {
            var data = DataItem.data as ItemData;
            if (data != null)
            {
                if(data.gem!=null)
                {
                    GemTool.OpenGemInfoFromEquipList(data.gem);
                }
            }
        }
    }
}
