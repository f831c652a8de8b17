/*
 * Dungeon spot marker following a 3D map point, holding references to its current, rank and
 * finished display objects.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 表示地城基点(例如是否显示下一个剩余层数)
    /// </summary>
    [RequireComponent(typeof(UIPanelTool))]
    public class DungeonSpot : GUIFollower3DSpot
    {
        public GameObject currentGameObject;

        public UITransformStatus rankStatus;

        public GameObject[] finishGameObjects;
    } 
}
