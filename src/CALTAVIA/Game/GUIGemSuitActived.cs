/*
 * Window shown when a gem suit becomes active. It sets a transform status and refreshes a suit
 * pane for the gem passed in the command.
 */
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIGemSuitActived:GUIWindow
    {
        public class Cmd:CmdBase
        {
            public DataItemGem gem;
            public Cmd():base(CmdID.CmdGemSuitActived) 
            { 
            }
        }
        public UITransformStatus status;
        public GUIGemInfoDetailSuit suitInfo;

        protected override void OnShow()
        {
            base.OnShow();
            Cmd a = GetCmd<Cmd>();
            if(a!=null)
            {
                ConfItemGemSuit c = Config.Get<ConfItemGemSuit>(a.gem.GemConf.suit_id);
                if(c!=null)
                {
                    // The status key is the suit's condition count plus one; for example, 3
                    // conditions give "4".
                    int de = c.suit_conditions.Length + 1;
                    status.SetStatus(de.ToString(), true, true);
                    suitInfo.Refresh(a.gem);
                }
            }
        }
    }
}
