/*
 * The Cmd carries everything shown. OnInit wires the two buttons once, OnRefresh copies the
 * current command into the labels, list and cost widget, and OnHide drops the bonuses and cost
 * from the command. The answer goes back through Finish as a bool.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Yes/No dialog that lists the bonuses an action gives (reborn, resolve, refine back …), with
    /// an explanation and the extra cost the action takes. Finishes with true on Yes, false on No.
    /// </summary>
    public class GUIDialogBonusList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public string title;
            public string yes;
            public string no;
            public string explain;
            public ConfCost extra_cost;
            public List<ConfBonus> bonuses;

            /// <summary>
            /// explain defaults to an empty string and extra_cost to null; a null extra_cost hides
            /// the cost row.
            /// </summary>
            public Cmd(string title, string yes, string no, List<ConfBonus> bonuses, string explain = "", ConfCost extra_cost = null)
                : base(CmdID.CmdDialogBonusList)
            {
                this.title = title;
                this.yes = yes;
                this.no = no;
                this.bonuses = bonuses;
                this.explain = explain;
                this.extra_cost = extra_cost;
            }

            /// <summary>
            /// Copies the array into a new list, so later changes to the caller's array do not
            /// reach the dialog. A null array stays null and shows as an empty list.
            /// </summary>
            public Cmd(string title, string yes, string no, ConfBonus[] bonuses, string explain = "", ConfCost extra_cost = null)
                : this(title, yes, no, bonuses != null ? new List<ConfBonus>(bonuses) : null, explain, extra_cost)
            {
            }
        }

        public UILabel title_label;
        public UILabel yes_label;
        public UILabel no_label;
        public UILabel explain_label;
        public UIList bonus_list;
        public GameObject cost_root;
        public UIUnifiedIcon cost_icon;
        public Collider yes_btn;
        public Collider no_btn;

        protected Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            yes_btn.OnClick(OnClickYes);
            no_btn.OnClick(OnClickNo);
        }

        protected override void OnRefresh()
        {
            var cmd = Command;
            // With no command, nothing is refreshed, and the widgets keep their previous content.
            if (cmd == null) return;

            title_label.SetTextEx(cmd.title);
            yes_label.SetTextEx(cmd.yes);
            no_label.SetTextEx(cmd.no);
            explain_label.SetTextEx(cmd.explain);
            RefreshBonuses(cmd.bonuses);

            // The cost row is shown only with an extra cost, and its icon is filled only then.
            cost_root.SetActiveEx(cmd.extra_cost != null);
            if (cmd.extra_cost != null)
                cost_icon.ShowEx(cmd.extra_cost);
        }

        protected void RefreshBonuses(List<ConfBonus> bonuses)
        {
            // A null list is replaced by an empty one, so the list widget always gets a provider
            // and shows no rows.
            bonus_list.SetData(new ListProvider(bonuses ?? new List<ConfBonus>()));
        }

        /// <summary>
        /// Drops the bonuses and cost when hidden, so a reused command does not keep them alive.
        /// </summary>
        protected override void OnHide()
        {
            var cmd = Command;
            if (cmd != null)
            {
                // Refreshing the same command after this shows no bonuses and no cost row.
                cmd.bonuses = null;
                cmd.extra_cost = null;
            }
        }

        private void OnClickYes()
        {
            Finish(true);
        }

        private void OnClickNo()
        {
            Finish(false);
        }
    }
}
