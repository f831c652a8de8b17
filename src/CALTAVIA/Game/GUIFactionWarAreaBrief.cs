/*
 * Brief view of one faction war area. Init shows the map background and prepares the city view for
 * the area's type, and Refresh passes area data on to the city view.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    public class GUIFactionWarAreaBrief : GUIView
    {
        public UISprite mapBG;

        public GUIFactionWarCityBriefsView citiesView;

        public void Init(ConfFactionWarArea confArea)
        {
            mapBG.SetActiveEx(true);
            citiesView.Init();
            citiesView.SetAreaType(confArea.areaType);
        }

        public bool Visible
        {
            get { return isActiveAndEnabled; }
            set { this.SetActiveEx(value); }
        }

        public void Refresh(DataFactionWarAreaBrief areaBrief)
        {
            citiesView.Refresh(areaBrief);
        }
    }
}
