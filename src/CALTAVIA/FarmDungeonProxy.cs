/*
 * Runs the battle that unlocks a farm area. The area id from param[0] is sent on entry and also
 * stored in FarmMan, and the proxy's win value is stored as FarmMan's last result when the battle
 * ends.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class FarmDungeonProxy : DungeonProxy
    {
        public int areaId { get { return (int)param[0]; } }

        public FarmDungeonProxy()
            : base(DungeonPlayType.FarmUnlock)
        { }

        protected override MarshalData EnterRequest
        {
            get
            {
                Bean<FarmMan>.Instance.lastUnlockAreaId = areaId; // 进入扣现
                return new GFarmDungeonRequest
                {
                    farmAreaId = areaId,
                };
            }
        }
        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            Bean<FarmMan>.Instance.lastResult = win;
        }
    }
}
