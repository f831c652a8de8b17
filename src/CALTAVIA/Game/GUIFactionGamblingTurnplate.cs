/*
 * Drives a faction gambling wheel. It places the pointer on the player's last sector, fills each
 * sector view with its award, and spins the pointer to the result sector once the get-packet
 * request succeeds. Init must run first, because it derives the sector angle from the manager's
 * sector count. RefreshAll then sets startAngle, and OnPacketGetSuccess plans the spin that Update
 * plays out over the acceleration, constant and deceleration phases. When the spin ends, the UI
 * locks are released and the reward is collected through the manager.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingTurnplate : GUIView
    {
        public Transform transPointer;
        // 定义
        public AnimationCurve positionCurve = new AnimationCurve();

        public float accelerateTime = 1.5f;     // 加速时间（最好跟动画一致）
        public float constantTime = 2.0f;       // 恒速时间
        public float decelerateTime = 1.5f;     // 减速时间
        
        // data
        private bool runArrow = false;
        private float startAngle = 0;
        private float sectionAngle = 0;
        private float sectionhalfAngle = 0;
        private float passTime;
        private float dynamicConstantTime;
        private float constantSpeed;
        
        public GUIFactionGamblingTurnplateSector[] turnplateSector;

        public void Init()
        {
            if (turnplateSector.Length != Bean<FactionGamblingMan>.Instance.GetSectorCount())
            {
                LogMan.Error("美术资源配置的转盘扇区数量不对");
            }
            // Degrees per sector, e.g. 8 sectors give 45 degrees and a 22.5 degree half-sector.
            sectionAngle = 360f / Bean<FactionGamblingMan>.Instance.GetSectorCount();
            sectionhalfAngle = sectionAngle / 2;
        }

        public void RefreshAll(DataFactionGamblingPacket packet)
        {
            // Skipped while the pointer spins, so a data refresh cannot snap it back
            // mid-animation.
            if (!runArrow)
            {
                // 计算出从哪个位置开始
                DataFactionGamblingPacketHistory history = packet.GetRoleHistoryByName(Bean<RoleMan>.Instance.GetRole().name);
                int sectorID = history == null ? 0 : history.sectorID;
                if (sectorID == 0)
                {
                    startAngle = 0;
                }
                else
                {
                    // Puts the pointer at the centre of a 1-based sector, e.g. sector 3 of 8 gives
                    // 3*45-22.5 = 112.5 degrees; with no history it stays at 0.
                    startAngle = sectorID * sectionAngle - sectionhalfAngle;
                }
                transPointer.localRotation = Quaternion.Euler(new Vector3(0, 0, -startAngle));

                using (var list = Bean<FactionGamblingMan>.Instance.GetAwardWeightingList())
                {
                    int count = list.Count;
                    int turnplateCount = turnplateSector.Length;
                    // Fills only as many sectors as both the award list and the sector views
                    // allow, so a size mismatch leaves the extra sectors unchanged.
                    for (int i = 0; i < count && i < turnplateCount; ++i)
                    {
                        turnplateSector[i].RefreshData(list[i], packet.qualityID);
                    }
                }
            }
        }

        private void RotateTurnplateFinish()
        {
            runArrow = false;
            UIBlackboard.Instance.CanMainContentsMenuReturn = true;
            UIBlackboard.Instance.CanCommonCurrencyJumpOut = true;
            
            // 领取奖励
            Bean<FactionGamblingMan>.Instance.ExcuteGetPacket();
        }

        public void OnPacketGetSuccess()
        {
            int targetSector = Bean<FactionGamblingMan>.Instance.GetCacheResultSector();
            // A result sector of 0 skips the spin and collects the reward right away.
            if (targetSector == 0)
            {
                RotateTurnplateFinish();
            }
            else
            {
                // Spin plan, in turns: constantSpeed is the curve's slope around accelerateTime (a
                // central difference over 0.1 s), fullReachValue is the landing point with the
                // full constantTime, and fixReachValule is the target sector centre measured from
                // startAngle, wrapped to 0..1. dynamicConstantTime makes the total equal the whole
                // part of fullReachValue plus fixReachValule, e.g. 8 sectors, start 112.5, target
                // 6: fix = 5.5/8-0.3125 = 0.375; with fullReachValue 7.3 the spin ends at 7.375
                // turns, on 247.5 degrees, the centre of sector 6.
                float targetValue = positionCurve[positionCurve.length - 1].value;
                constantSpeed =
                    (positionCurve.Evaluate(accelerateTime + 0.05f) - positionCurve.Evaluate(accelerateTime - 0.05f)) / 0.1f;
                float fullReachValue = targetValue + constantSpeed * constantTime;
                float fixReachValule = Mathf.Repeat((targetSector - 0.5f) / Bean<FactionGamblingMan>.Instance.GetSectorCount() - startAngle / 360f, 1f);
                dynamicConstantTime = ((int)(fullReachValue) + fixReachValule - fullReachValue) / constantSpeed + constantTime;
                passTime = 0;
                runArrow = true;
            }
        }


        void Update()
        {
            if (runArrow)
            {
                // Unscaled time keeps the spin at the same pace whatever Time.timeScale is.
                passTime += Time.unscaledDeltaTime;
                Vector3 rota;
                rota.x = 0;
                rota.y = 0;
                rota.z = -startAngle;
                if (passTime < accelerateTime)
                {    //加速阶段s
                    rota.z -= positionCurve.Evaluate(passTime) * 360;
                }
                else if (passTime < accelerateTime + dynamicConstantTime)
                {    //恒速阶段
                    rota.z -= (positionCurve.Evaluate(accelerateTime) + (passTime - accelerateTime) * constantSpeed) * 360;
                }
                else if (passTime < accelerateTime + dynamicConstantTime + decelerateTime)
                {    //减速阶段
                    // Adds the constant-phase distance and resumes the curve from accelerateTime
                    // onward, so the pointer joins the deceleration without a jump.
                    rota.z -= (dynamicConstantTime * constantSpeed +
                               positionCurve.Evaluate(passTime - dynamicConstantTime)) *
                              360;
                }
                else
                {
                    RotateTurnplateFinish();
                    return;
                }
                transPointer.localRotation = Quaternion.Euler(rota);
            } 
        }
    }
}
