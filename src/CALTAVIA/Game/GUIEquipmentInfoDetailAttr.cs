using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentInfoDetailAttr : global::CALTAVIA.Unity.UIListItem
    {
        public class AttrDisplayData
        {
            public ConfCommonAttrSetPack Conf;
            public bool IsGray;
        }


        public UILabel content1;
        public UILabel content2;
        public UILabel content3;

        public override bool IsRightItemForData(object d)
        {
            return d is AttrDisplayData;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            this.SetEmpty();
            AttrDisplayData data = d as AttrDisplayData;
            if (data == null)
                return;

            this.content1.SetTextEx(string.Empty);
            this.content2.SetTextEx(data.Conf.AttrSetName);
            this.content3.SetTextEx(data.Conf.AttrSetValue);
        
            if (data.IsGray)
            {
                SetLabelColorGray();
            }
            else
            {
                SetLabelColorWhite();
            }
        }

        private void SetLabelColorWhite()
        {
            this.content1.SetColorEx(Color.white);
            this.content2.SetColorEx(Color.white);
            this.content3.SetColorEx(Color.white);
        }

        private void SetLabelColorGray()
        {
            this.content1.SetColorEx(Color.gray);
            this.content2.SetColorEx(Color.gray);
            this.content3.SetColorEx(Color.gray);
        }

        private void SetEmpty()
        {
            this.content1.SetTextEx(string.Empty);
            this.content2.SetTextEx(string.Empty);
            this.content3.SetTextEx(string.Empty);
        }
    }
}
