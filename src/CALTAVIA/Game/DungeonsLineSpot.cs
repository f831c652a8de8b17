/*
 * Marker on the line between dungeons that follows a 3D point and holds lock and open sprites.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 地城线上基点（锁和开）
    /// </summary>
    [RequireComponent(typeof(UIPanelTool))]
    public class DungeonsLineSpot : GUIFollower3DSpot
    {
        public UISprite lockSprite;
        public UISprite openSprite;

    }
}
