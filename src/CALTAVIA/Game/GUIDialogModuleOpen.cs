/*
 * Shows a dialog that reports newly opened modules, using the module list carried in its Cmd. Each
 * refresh counts the modules and shows the status object only when the count is non-zero. It then
 * picks that object's status from the count, capped by the number of icon slots. The yes button
 * and a background click both close the dialog with a true result.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDialogModuleOpen : GUIWindow
    {
        public GUIButtonItem[] icons;
        public GameObject gotModulesStatus;

        /// <summary>
        /// Guard so the one-time setup in Start runs once, whether Unity or OnRefresh calls it
        /// first.
        /// </summary>
        private bool isStarted = false;

        public class Cmd : CmdBase
        {
            public List<ModuleName> modules;

            public Cmd() : base(CmdID.CmdDialogModuleOpen)
            {
            }
        }

        void Start()
        {
            if (isStarted)
                return;

            isStarted = true;
        }

        protected override void OnRefresh()
        {
            // Called here so the setup is done even if a refresh arrives before Unity's own Start.
            Start();

            base.OnRefresh();
            if (null == icons)
                return;

            var length = icons.Length;
            var modulesCount = 0;
            if (null != Command.modules)
                modulesCount = Command.modules.Count;

            gotModulesStatus.SetActiveEx(modulesCount > 0);
            
            if (gotModulesStatus != null && modulesCount > 0)
                UIStatus.SetStatus(gotModulesStatus, FFMathf.Clamp(modulesCount - 1, 0, length - 1));
            
            var index = 0;
            var iname = 0;
            // Icons and modules are walked in step, so the walk stops at whichever of the two is
            // shorter.
            while (index < length && iname < modulesCount)
            {
                var icon = icons[index];
                if (icon != null)
                {
                }
                ++index;
                ++iname;
            }
        }

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        public override void OnClickLockBack()
        {
            Finish(true);
        }

        public void OnClickYes()
        {
            Finish(true);
        }
    }
}
