/*
 * Tower ranking list window that adds nothing to its base class.
 */
namespace CALTAVIA.Game
{
    public class GUITowerRank : GUIInnerTopRankingList
    {
    }
}
