/*
 * A popup that shows two lists of awakening bonus strings, one for the main hero and one for the
 * troop, passed in through its Cmd. OnInit localizes the caption and both view titles and makes
 * the close collider call Finish. OnShow pushes the current command's lists into the two views
 * each time the popup is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIAwakenPageInfo : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public List<string> troopAttrs;
            public List<string> mainHeroAttrs;

            public Cmd() : base(CmdID.CmdAwakenPageInfo) { }
        }

        public UILabel caption;
        public Collider closeBtn;
        public GUIHeroAwakenAttrsView mainHeroAttrsView;
        public GUIHeroAwakenAttrsView troopAttrsView;

        const string mainHeroAttrDesc = "ui.awakenarea.main.hero.Enhance";
        const string troopAttrDesc = "ui.awakenarea.TroopEnhance";

        new public Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            // The caption uses the troop key, so the window title and the troop view title show
            // the same localized text.
            caption.SetTextEx(Locale.L(troopAttrDesc));
            closeBtn.gameObject.OnClick(OnClickCloseBtn);

            mainHeroAttrsView.Init(Locale.L(mainHeroAttrDesc));
            troopAttrsView.Init(Locale.L(troopAttrDesc));
        }

        private void OnClickCloseBtn()
        {
            Finish();
        }

        protected override void OnShow()
        {
            // This runs on every show, so reopening the popup with a new command redraws both
            // lists.
            mainHeroAttrsView.SetData(Command.mainHeroAttrs);
            troopAttrsView.SetData(Command.troopAttrs);
        }
    }
}
