/*
 * One cube on the area map. It counts occupied resource points and shows the logo and count text,
 * and clicking it records its map number and opens the map window during the war.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionWarAreaMapCube : GUIView
    {
        public UnityEngine.Collider btn;

        public UISprite occupiedLogo;

        public UILabel occupiedCount;

        /// <summary>
        /// 1-based: the area map assigns the cube's array position plus one.
        /// </summary>
        int mapIndex;

        int resrcPtCount = 0;

        const string countStrDesc = "ui.faction.war.occupied.resrcPt.count";

        public void Init(int mapIndex)
        {
            btn.OnClick(OnBtnClick);
            this.mapIndex = mapIndex;
        }

        public void Refresh(bool occupied)
        {
            occupiedLogo.SetActiveEx(occupied);
        }

        public void OnBtnClick()
        {
            /// 记录当前地图编号
            Bean<FactionWarMan>.Instance.CurMapIndex = mapIndex;
            // The index is recorded even when the war is not active; only the navigation depends
            // on the war state.
            if (Bean<FactionWarMan>.Instance.IsInWarState)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarMap.Cmd(), null);
            }
            else
            {
                VirtualUIMan.Instance.ShowMessage(Locale.L(Bean<FactionWarMan>.Instance.notInWarPeroidStr));
            }
        }

        public void ResetOccpuiedCount()
        {
            resrcPtCount = 0;
            occupiedLogo.SetActiveEx(false);
        }

        public void IncrOccpueidCount()
        {
            // After a reset and two increments, the label shows a count of 2 and the logo is
            // visible.
            ++resrcPtCount;
            occupiedLogo.SetActiveEx(true);
            occupiedCount.SetTextEx(Locale.L(countStrDesc, resrcPtCount));
        }
    }
}
