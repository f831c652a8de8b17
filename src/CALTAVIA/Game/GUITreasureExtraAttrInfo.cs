/*
 * Lists a treasure's extra attributes in a table, marking which ones are already unlocked. On show
 * it reads the treasure from the Cmd, and wraps each achieved attribute and then each
 * not-yet-achieved one in a TreasureExtraAttr. It then hands the combined list to the table
 * layout.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 法宝额外属性显示
    /// </summary>
    public class GUITreasureExtraAttrInfo : GUIWindow 
    {
        public class Cmd : CmdBase
        {
            public DataItemTreasure dataItem;

            public Cmd(DataItemTreasure dataItem) 
                : base(CmdID.CmdTreasureExtraAttrInfo)
            {
                this.dataItem = dataItem;
            }
        }
        
        /// <summary>
        /// Row data for the table; achieved records which of the two manager lists the attribute
        /// came from.
        /// </summary>
        public class TreasureExtraAttr
        {
            public ConfItemTreasure.Attribute attr;
            public bool achieved;
        }
        
        public TableLayout refine_extra_panel;
        
        
        private Cmd Command {
            get {
                return GetCmd<Cmd>();
            }
        }
        
        protected override void OnShow()
        {
            // When the command carries no treasure, nothing is set and the table keeps its
            // previous rows.
            if(Command.dataItem != null)
            {
                DataItemTreasure dataItem = Command.dataItem;
                List<ConfItemTreasure.Attribute> achievedAttrs = Bean<TreasureMan>.Instance.GetTreasureAchievedAttrsExtra(dataItem.uuid);
                // Achieved entries are added first, so unlocked attributes come before locked ones
                // in the table.
                List<TreasureExtraAttr> attrList = new List<TreasureExtraAttr>();
                for (int i = 0; i < achievedAttrs.Count; i++)
                {
                    TreasureExtraAttr attr = new TreasureExtraAttr();
                    attr.attr = achievedAttrs[i];
                    attr.achieved = true;
                    attrList.Add(attr);
                }
                List<ConfItemTreasure.Attribute> notAchievedAttrs = Bean<TreasureMan>.Instance.GetTreasureNotAchievedAttrsExtra(dataItem.uuid);
                for (int i = 0; i < notAchievedAttrs.Count; i++)
                {
                    TreasureExtraAttr attr = new TreasureExtraAttr();
                    attr.attr = notAchievedAttrs[i];
                    attr.achieved = false;
                    attrList.Add(attr);
                }

                refine_extra_panel.SetData(new ListProvider(attrList));
            }
        }
    }
}
