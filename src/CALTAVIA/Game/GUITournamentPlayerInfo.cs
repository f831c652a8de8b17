/*
 * Holds the name, server and fight power labels for one matched player.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITournamentPlayerInfo : GUIView
    {
        public UILabel nameLabel;
        public UILabel serverLabel;
        public UILabel fightpowerLabel;
    }
}
