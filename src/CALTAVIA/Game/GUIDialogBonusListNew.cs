using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The bonus-list dialog for the furnace's resolve modes: it also carries the items being
    /// resolved and the capability, and recomputes the bonuses through itemChange when the
    /// amounts to resolve change. Shown in the same window as GUIDialogBonusList.
    /// </summary>
    public class GUIDialogBonusListNew : GUIDialogBonusList
    {
        public new class Cmd : GUIDialogBonusList.Cmd
        {
            public object datalist;
            public FurnaceCapability capability;
            public Func<List<ConfBonus>> itemChange;

            public Cmd(object datalist, FurnaceCapability capability, string title, string yes, string no,
                List<ConfBonus> bonuses, string explain, ConfCost extra_cost, Func<List<ConfBonus>> itemChange)
                : base(title, yes, no, bonuses, explain, extra_cost)
            {
                this.datalist = datalist;
                this.capability = capability;
                this.itemChange = itemChange;
                // the amounts to resolve, which the furnace commits from FurnaceMan.ResolveDataDic: a
                // fragment's whole stack unless an amount was set for it
                var fragments = datalist as List<DataItemHeroFragment>;
                if (fragments != null)
                    foreach (DataItemHeroFragment fragment in fragments)
                        if (!Bean<FurnaceMan>.Instance.ResolveDataDic.ContainsKey(fragment.uuid))
                            Bean<FurnaceMan>.Instance.ResolveDataDic[fragment.uuid] = fragment.count;
            }
        }

        /// <summary>
        /// Called when the amounts to resolve change: the bonuses are computed again and shown.
        /// </summary>
        public void OnItemChange()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null || cmd.itemChange == null) return;
            cmd.bonuses = cmd.itemChange();
            RefreshBonuses(cmd.bonuses);
        }
    }
}
