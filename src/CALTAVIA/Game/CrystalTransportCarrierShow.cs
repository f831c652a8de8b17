/*
 * Holds one carrier shown on a transport line and decides what a click on it does. The click reads
 * the player's own carrier id and daily rob count from the shared run data, then looks the carrier
 * up in the transport manager. Depending on the result it shows a short system message, writes a
 * log line, or opens the target details window.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 搬运师显示类
    /// </summary>
    public class CrystalTransportCarrierShow
    {
        public float randFloat = 0; // 随机数，一样为了每次显示颜色的变化

        public PlayerId carrierID;                          // 搬运师ID
        public CrystalTransportSpot carrier = null;         // 搬运师控件

        public RaffleColorType color = RaffleColorType.None;// 品质

        public int line; // 搬运师显示的第几条路

        public float lineY; // 搬运师所在的线的Y坐标

        // 点击搬运师事件
        public void OnClick()
        {
            // A roleId of 0 means the player has no carrier of their own, so every click is
            // treated as a rob attempt; clicking the player's own carrier goes to the last branch
            // and shows its remaining time instead.
            if (Singleton<DataRun>.Instance.crystalTransportData.selfCarrierID.roleId == 0 || (Singleton<DataRun>.Instance.crystalTransportData.selfCarrierID != carrierID))
            {
                // Robbing is refused once the count reaches the configured daily limit; for
                // example, a limit of 3 blocks the click when the count is 3.
                if (Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRobCount >= Config.crystaltransportconst.daily_snatch_count)
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_snatch_count_unenough"));
                }
                else
                {
                    DataCrystalTransportCarrier targetInfo = Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(carrierID);
                    if (targetInfo == null)
                    {
                        LogMan.Log("CrystalTransportCarrierShow - OnClick : null");
                    }
                    else if (targetInfo.teamInfo.factionID == Bean<LocalUserFactionMan>.Instance.FactionId)
                    {
                        UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_same_faction"));
                    }
                    else if (targetInfo.plunderInfo == null)
                    {
                        // Fewer than two entries in robList means the carrier can still be robbed;
                        // with two or more it is reported as fully plundered.
                        if (targetInfo.teamInfo.robList.Count < 2)
                        {
                            // With a count below two, index 0 is the only possible entry, so
                            // checking it alone decides whether this player already robbed the
                            // carrier.
                            if ((targetInfo.teamInfo.robList.Count > 0) && (targetInfo.teamInfo.robList[0] == Bean<RoleMan>.Instance.RoleId))
                            {
                                UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_self_had_robbed"));
                            }
                            else
                            {
                                GUICrystalTransportTargetDetails.Cmd cmd = new GUICrystalTransportTargetDetails.Cmd(CmdID.CmdCrystalTransportDetails);
                                cmd.action = new GUICrystalTransportTargetDetails.CmdActionOpen
                                {
                                    targetInfo = targetInfo
                                };
                                Bean<UIMan>.Instance.NavigateShow(cmd, null, false, new Vector3());
                            }
                        }
                        else
                        {
                            UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_lost_all"));
                        }
                    }
                    else
                    {
                        UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_open"));
                    }
                }
            }
            else
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_rob_self_with_left_time", CrystalTransportTool.FormatCarrierLeftTimeForMain(Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(carrierID)))); // 快速运输中
            }
        }
    }
}
