/*
 * Grid of map cubes for the current area. Each cube is numbered from 1 by its array position, and
 * Refresh recounts the occupied resource points from the player's own info.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    public class GUIFactionWarAreaMap : GUIView
    {
        public GUIFactionWarAreaMapCube[] MapCubes;

        public void Init()
        {
            for (int i = 0; i < MapCubes.Length; i++)
            {
                MapCubes[i].Init(i + 1);
            }
        }

        public void Refresh(DataFactionWarSelfInfo selfInfo)
        {
            // A null selfInfo leaves the counts unchanged. Otherwise every cube is cleared first
            // and only points in the current area are counted; for example, a point with mapIndex
            // 3 increments MapCubes[2].
            if (selfInfo != null)
            {
                /// 重置
                for (int i = 0; i < MapCubes.Length; i++)
                {
                    MapCubes[i].ResetOccpuiedCount();
                }
                /// 所有
                for (int i = 0; i < selfInfo.occupiedResrcPts.Count; i++)
                {
                    var resrcPtInfo = selfInfo.occupiedResrcPts[i];
                    if (resrcPtInfo.areaIndex == (int)Bean<FactionWarMan>.Instance.CurAreaType)
                    {
                        MapCubes[resrcPtInfo.mapIndex - 1].IncrOccpueidCount();
                    }
                }
            }
        }
    }
}
