/*
 * Lists the refine extra attributes of an equipment or a treasure in one table. The command
 * subclass picks the data kind: OnShow calls its Fill, which calls ShowEquipment or ShowTreasure.
 * Each of these builds a row list, gives it to the shared ListProvider and rebinds the table.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The refine extra attributes of one equipment or one treasure: the ones reached first, then
    /// the ones still locked (greyed).
    /// </summary>
    public class GUIExtraAttrInfo : GUIWindow
    {
        /// <summary>
        /// Each subclass is bound to its own command ID, so the two data kinds open under separate
        /// IDs while sharing this window.
        /// </summary>
        public abstract class Cmd : CmdBase
        {
            protected Cmd(CmdID id) : base(id)
            {
            }

            public abstract void Fill(GUIExtraAttrInfo win);
        }

        public class EquipmentCmd : Cmd
        {
            public readonly DataItemEquipment equipment;

            public EquipmentCmd(DataItemEquipment equipment) : base(CmdID.CmdEquipmentDevelopExtraAttrInfo)
            {
                this.equipment = equipment;
            }

            public override void Fill(GUIExtraAttrInfo win)
            {
                win.ShowEquipment(equipment);
            }
        }

        public class TreasureCmd : Cmd
        {
            public readonly DataItemTreasure treasure;

            public TreasureCmd(DataItemTreasure treasure) : base(CmdID.CmdTreasureExtraAttrInfo)
            {
                this.treasure = treasure;
            }

            public override void Fill(GUIExtraAttrInfo win)
            {
                win.ShowTreasure(treasure);
            }
        }

        /// <summary>
        /// Rows are GUIEquipmentInfoExtraAttr items for equipment and the treasure extra attribute
        /// items for treasures; each item picks its own data kind.
        /// </summary>
        public TableLayout attrList;

        /// <summary>
        /// One provider serves both row kinds and is refilled on each show.
        /// </summary>
        private readonly ListProvider provider = new ListProvider();

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            // With no command, the table is left as it was.
            if (cmd != null)
            {
                cmd.Fill(this);
            }
        }

        void ShowEquipment(DataItemEquipment equipment)
        {
            // Returns before touching the provider, so a missing equipment or config leaves the
            // table unchanged.
            if (equipment == null || equipment.EquipmentConf == null)
            {
                return;
            }
            var rows = new List<GUIEquipmentInfoExtraAttr.AttrDisplayData>();
            var extraAttrs = equipment.EquipmentConf.refine_attrs_extra;
            // A null extra list still rebinds the table, now with no rows.
            if (extraAttrs != null)
            {
                int refineLevel = equipment.RefineLevel;
                foreach (var conf in extraAttrs)
                {
                    // An attribute is grey only while its unlock level is above the refine level.
                    // At refine 3, an unlock level of 5 is grey and an unlock level of 3 counts as
                    // reached. Rows keep config order.
                    rows.Add(new GUIEquipmentInfoExtraAttr.AttrDisplayData
                    {
                        Conf = conf,
                        IsGray = conf.unlock_refine_level > refineLevel,
                    });
                }
            }
            provider.Set(rows);
            attrList.SetData(provider);
        }

        void ShowTreasure(DataItemTreasure treasure)
        {
            if (treasure == null)
            {
                return;
            }
            var treasureMan = Bean<TreasureMan>.Instance;
            var rows = new List<GUITreasureExtraAttrInfo.TreasureExtraAttr>();
            // Achieved attributes are added first, so they lead the table; both lists are looked
            // up by the treasure's uuid.
            foreach (var attr in treasureMan.GetTreasureAchievedAttrsExtra(treasure.uuid))
            {
                rows.Add(new GUITreasureExtraAttrInfo.TreasureExtraAttr { attr = attr, achieved = true });
            }
            foreach (var attr in treasureMan.GetTreasureNotAchievedAttrsExtra(treasure.uuid))
            {
                rows.Add(new GUITreasureExtraAttrInfo.TreasureExtraAttr { attr = attr, achieved = false });
            }
            provider.Set(rows);
            attrList.SetData(provider);
        }
    }
}
