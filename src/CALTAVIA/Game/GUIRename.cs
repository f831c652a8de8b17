/*
 * Runs a rename dialog used for both role and pet renaming. The window reads its command through
 * CmdRenameInterface, which supplies the cost, a command-specific name check, whether the
 * random-name button shows, and the commit action. OnShow loads the cost and clears the input.
 * Confirm runs the general checks and the command's own check in sequence, then hands the name to
 * the command. The isCommit flag then blocks a second commit until OnShow runs again.
 * CmdRoleRename works from the current role data, while CmdPetRename reads its cost, current pet
 * name and a Lua callback from values stored under string keys.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 改名窗口逻辑
    /// </summary>
    public class GUIRename : GUIWindow
    {

		/// <summary>
		/// Text field holding the proposed name; OnShow empties it and Confirm reads its value as
		/// the new name.
		/// </summary>
		public UIInput				inputName;
        public Collider             btnOK;
        public Collider             btnCancel;
        public Collider             btnRandomName;
        public UILabel              freeinfo;
        public UILabel              warning;
        public UIUnifiedIcon        cost;
        public UILabel              title;

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnCancel, Cancel);
            UIEventUtils.OnClick(btnOK, Confirm);


            // With the switch on, the button is hidden and gets no click handler; only the else
            // branch attaches RandonName to it.
            if (AppConfig.functionswitchconst.shield_randomname)
            {
                btnRandomName.SetActiveEx(false);
            }
            else
            {
                btnRandomName.SetActiveEx(true);
                UIEventUtils.OnClick(btnRandomName, RandonName);
            }

            // The hint text is formatted with the configured minimum and maximum half lengths for
            // names.
            warning.SetTextEx(Locale.L("ui.rename.info", Config.roleconst.min_name_half_length, Config.roleconst.max_name_half_length));

        }

		protected override void OnShow ()
		{
            // The window's command is cast to the interface; if it does not implement it, nothing
            // here runs and the dialog keeps its previous contents.
            var renameCmd = (GetCmd<CmdBase>()) as CmdRenameInterface;
            if (renameCmd != null)
            {
                mycosts = renameCmd.GetCost();
                // The rename counts as free when the array is null or empty, its first entry is
                // null, or that entry's count is 0. Only entry 0 is ever displayed, so a two-entry
                // cost shows just the first.
                bool f = mycosts == null || mycosts.Length == 0 || mycosts[0] == null || mycosts[0].cost_count == 0;


                freeinfo.SetActiveEx(f);
                // The cost icon's parent object is toggled rather than the icon alone, so whatever
                // surrounds the icon hides with it.
                cost.transform.parent.SetActiveEx(!f);
                if (!f)
                {
                    cost.Show(mycosts[0]).SetCount(mycosts[0].cost_count);
                }

                inputName.value = "";
                inputName.defaultText = Locale.L("ui.default.name");


                // Button visibility here follows the command, overriding what OnInit set from the
                // switch.
                btnRandomName.SetActiveEx(renameCmd.ShowRandomName);

                // Reset on every show so Confirm accepts one new submission each time the window
                // opens.
                isCommit = false;
            }
            
        }

        protected override void OnRefresh()
		{
			base.OnRefresh ();

		}

		protected override void OnHide ()
		{
			inputName.onValidate = null;
			base.OnHide ();
		}

        protected override void OnBeforeDestroy()
        {
            UIEventUtils.ResetOnClick(btnCancel);
        }



        /// <summary>
        /// Set once CommitRename has been called, so further OK taps do nothing until OnShow resets
        /// it.
        /// </summary>
        private bool isCommit = false;

        /// <summary>
        /// Cost array loaded in OnShow and passed to the cost check in Confirm, so OnShow must run
        /// before OK is handled.
        /// </summary>
        private ConfCost[] mycosts = null;


        /// <summary>
        /// 取消或返回
        /// </summary>
        private void Cancel()
        {
            Finish();
        }

        /// <summary>
        /// 请求改名
        /// </summary>
        private void Confirm()
        {
            // Checks run in order: pending commit, general role-name rule, cost and conditions,
            // the command's own check, then NameValidator. Each failure returns silently here, so
            // any feedback comes from the check itself.
            var renameCmd = (GetCmd<CmdBase>()) as CmdRenameInterface;
            if (isCommit || null == renameCmd)
                return;
            string newname = inputName.value;
            if (!NameValidationTools.IsRoleNameValid(newname))
                return;
			if (!CostOrConditionCheckTool.CheckCostAndCondition(mycosts, true,1))
                return;
            if (!renameCmd.CheckNameValidate(newname))
                return;
            if (!NameValidator.validate(newname, true))
				return;
            // The flag is set only after the commit call, so a failed check leaves the dialog
            // ready for another attempt.
            renameCmd.CommitRename (newname);
            isCommit = true;
        }
        //随机姓名
        private void RandonName()
        {
            // Asks for a random name matching the current role's gender, true for male and false
            // otherwise; a null or empty result leaves the input untouched.
            string name = Bean<RandomNameMan>.Instance.GetRandomName(Bean<RoleMan>.Instance.GetRole().sex == Gender.GENDERTYPE_MALE, true);
            if (!string.IsNullOrEmpty(name))
            {
                inputName.SetTextEx(name);
            }
        }

		/// <summary>
		/// Contract each rename command implements so the window works the same whatever is being
		/// renamed.
		/// </summary>
		public interface CmdRenameInterface
        {
            ConfCost[] GetCost();
            bool CheckNameValidate(string newName);
            bool ShowRandomName { get; }
            void CommitRename(string newName);
        }

        public class CmdRoleRename : CmdBase, CmdRenameInterface
        {
            public CmdRoleRename()
                : base(CmdID.CmdRename)
            {
            }
            public ConfCost[] GetCost()
            {
               return Bean<RoleMan>.Instance.GetRoleRenameCost();              
            }
            public bool CheckNameValidate(string newname)
            {
                // Rejects a name equal to the role's current name and shows a duplicate-name
                // message; any other name passes.
                if (newname.Equals(Bean<RoleMan>.Instance.GetRole().name))
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.name.duplicate"));
                    return false;
                }
                return true;
            }
            public bool ShowRandomName
            {
                get { return true; }
            }
            public void CommitRename(string newname)
            {
                Bean<UserMan>.Instance.CommitRoleRename(newname);
            }
        }

        public class CmdPetRename : CmdUniversal, CmdRenameInterface
        {
            public CmdPetRename()
                : base(CmdID.CmdPetRename)
            {
            }
            public ConfCost[] GetCost()
            {
                // A missing or non-ConfCost value yields null, which OnShow treats as free;
                // otherwise the single cost is wrapped in a one-element array.
                var cost = Get("cost") as ConfCost;
                ConfCost[] tmp = null;
                if(cost != null)
                {
                    tmp = new ConfCost[]
                    {
                        cost
                    };
                }
                return tmp;
            }
            public bool CheckNameValidate(string newName)
            {
                // A missing or non-string pet name lets any name pass; otherwise only a name
                // different from it passes, and no message is shown.
                var petName = Get("petName");
                if(petName is string)
                {
                    string tmp = petName as string;
                    return tmp != newName;
                }
                return true;
            }
            public bool ShowRandomName
            {
                get { return false; }
            }
            public void CommitRename(string newname)
            {
                // The commit goes to a Lua function stored under RenameFunc; when none is stored,
                // nothing happens.
                var func = Get("RenameFunc") as LuaInterface.LuaFunction;
                if(func != null)
                {
                    func.Call(newname);
                }
            }
        }
       
    }
}
