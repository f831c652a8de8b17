/*
 * Sweeps one tower dungeon. The constructor stores the dungeon, display chapter and easy flag and
 * sets the target to one run. FetchData sends them with the wipe request, and the callback builds
 * one CleanoutData per returned floor.
 */
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TowerCleanoutController : CleanoutController
    {
        public TowerCleanoutController(int dengeonID, int showChapterID, bool easy)
        {
            dengeonId = dengeonID;
            curShowChapterId = showChapterID;
            isEasy = easy;
            Init(1);
        }

        public override int DungeonId
        {
            get
            {
                return dengeonId;
            }
        }

        protected override void FetchData(int count)
        {
            Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.Tower, dengeonId, 0, 1, CreateDataList, curShowChapterId, isEasy);
        }

        private void CreateDataList(TaskDungeonWipe.Result result)
        {
            if (result == null || result.dungeonOverAwardLists == null)
            {
                StopCleanout();
                return;
            }
            // Each floor pairs with the cost at the same index, so the two lists must be the same
            // length or the sweep stops with an error.
            if (result.costList == null || result.costList.Count != result.dungeonOverAwardLists.Count)
            {
                LogMan.Error("竞技场扫荡返回的数据格式不正确");
                StopCleanout();
                return;
            }
            List<CleanoutData> list = new List<CleanoutData>();
            for (int i = 0; i < result.dungeonOverAwardLists.Count; ++i)
            {
                CleanoutData data = CreateCleanoutData(result.costList[i], result.dungeonOverAwardLists[i]);
                list.Add(data);
            }
            ProcessCleanoutData(list);
        }

        /// <summary>
        /// These fields are set only in the constructor and are read by DungeonId and FetchData.
        /// </summary>
        private int dengeonId;
        private int curShowChapterId;
        private bool isEasy;
    }
}
