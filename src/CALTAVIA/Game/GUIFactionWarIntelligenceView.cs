using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The intelligence (personal battle record) button of the faction war area and map windows:
    /// its hint shows while there are battle records not seen yet or a resource point slot is
    /// free; pressing it opens the personal records of the window it sits in.
    /// </summary>
    public class GUIFactionWarIntelligenceView : GUIView
    {
        public Collider button;
        public GameObject hint;

        private FactionWarMan.PanelType panel = FactionWarMan.PanelType.None;

        public void Init(FactionWarMan.PanelType panelType)
        {
            panel = panelType;
            if (button != null)
            {
                button.ResetOnClick();
                button.OnClick(OnClickButton);
            }
        }

        public void RefreshHint()
        {
            FactionWarMan man = Bean<FactionWarMan>.Instance;
            hint.SetActiveEx(man.HasNewBattleRecord || man.ResrcPtSlotAvailable);
        }

        private void OnClickButton()
        {
            CmdBase cmd = panel == FactionWarMan.PanelType.Map
                ? (CmdBase)new GUIFactionWarPersonalRecord.CmdFationWarMap()
                : new GUIFactionWarPersonalRecord.CmdFationWarArea();
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }
    }
}
