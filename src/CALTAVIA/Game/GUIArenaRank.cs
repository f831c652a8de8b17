/*
 * Subclasses GUIInnerTopRankingList without adding or overriding anything.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIArenaRank : GUIInnerTopRankingList
    {

    }
}
