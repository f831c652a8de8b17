/*
 * Holds the self and emeny row arrays that GUIFightStatistics fills.
 */
using CALTAVIA.Unity;
using Client.Character;


namespace CALTAVIA.Game
{
    public class GUIFightStatisticsDetail : GUIView
    {
        public GUIFightHeroDamageStatistics[] self;
        public GUIFightHeroDamageStatistics[] emeny;
    }
}
