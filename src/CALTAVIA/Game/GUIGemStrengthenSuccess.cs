/*
 * Result window shown after a gem is strengthened. On show it writes the gem's level and base
 * attributes from its command, and does nothing when the command or its gem is null.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemStrengthenSuccess : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public DataItemGem gem;
            public Cmd(DataItemGem gem) : base(CmdID.CmdGemStrengthenSuccess)
            {
                this.gem = gem;
            }
        }

        public UILabel level;
        public GUIGemBaseAttribute attrs;

        protected override void OnShow()
        {
            base.OnShow();
            RefreshInfos();
        }
        private void RefreshInfos()
        {
            Cmd d = GetCmd<Cmd>();
            if (d != null && d.gem != null)
            {
                level.SetTextEx(d.gem.Level);
                attrs.SetValues(d.gem);
            }
        }
    }
}
