/*
 * Shows the possible drops for something. The window takes a ConfBonus list from its Cmd and
 * passes it to a UIList, whose GUIProbableDropItem rows accept only ConfBonus data and show each
 * entry as an icon.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 查看掉落物品
    /// </summary>
    public class GUIProbableDropItem : UIListItem
    {
        public UIUnifiedIcon UnifiedIcon;
        public override bool IsRightItemForData(object d)
        {
            return d is ConfBonus;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            var bonus = d as ConfBonus;
            // Tips are turned on before Show so that the icon is drawn with tips already enabled.
            UnifiedIcon.Params.ShowTip = true;
            UnifiedIcon.Show(bonus);
        }
    }
    public class GUIProbableDropList : GUIWindow
    {
        public new class Cmd : CmdBase
        {
            public List<ConfBonus> drops;
            public Cmd(List<ConfBonus> drops)
                : base(CmdID.CmdProbableDropList)
            {
                this.drops = drops;
            }
        }

        public UIList dropList;

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            // Each show wraps the Cmd's current list in a new provider, so the list reflects the
            // drops passed in.
            dropList.SetData(new ListProvider(cmd.drops));
        }
    }
}
