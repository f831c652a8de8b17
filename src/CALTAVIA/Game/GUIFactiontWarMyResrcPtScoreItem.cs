/*
 * Row for one resource point the player holds, showing its name and hourly production from
 * FactionWarMan; Visible just toggles the GameObject.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactiontWarMyResrcPtScoreItem : GUIView
    {
        public bool Visible
        {
            set
            {
                gameObject.SetActiveEx(value);
            }
        }

        public UILabel myResrcPtName;
        public UILabel scoreSpeed;
        
        private const string speedStr = "ui.faction.war.resrcPt.produce.per.hour";
        
        public void SetContent(DataFactionWarResrcPtPosition resrcPt)
        {
            myResrcPtName.SetTextEx(Bean<FactionWarMan>.Instance.GetResrcPtName(resrcPt));
            // areaIndex is cast straight to FactionWarAreaType with no offset.
            scoreSpeed.SetTextEx(Locale.L(speedStr, Bean<FactionWarMan>.Instance.GetResrcPtProduce((FactionWarAreaType)resrcPt.areaIndex, resrcPt.mapIndex, resrcPt.resrcPtIndex)));
        }
    }
}
