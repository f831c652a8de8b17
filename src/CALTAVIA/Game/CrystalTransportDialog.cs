/*
 * Hooks static handlers onto events of the crystal transport manager and shows the related
 * notices. Each Add method sets a static flag before subscribing, so repeated calls do not attach
 * the same handler twice; Delegate.Combine appends the handler to any already present. The
 * enter-failed handler chooses between a faction-lost redirect, a confirmation dialog that opens
 * or refreshes the setout window, and an item info view. The two notice helpers are also reused
 * from inside that dialog callback.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class CrystalTransportDialog
    {
        /// <summary>
        /// These static guards are only ever set to true, so each handler is attached at most once
        /// while the process runs.
        /// </summary>
        static bool hasArriveEvent = false;
        static bool hasEndRobEvent = false;
        static bool hasEnterFailedEvent = false;

        public static void AddArriveEvent()
        {
            if (!hasArriveEvent)
            {
                hasArriveEvent = true;

                CrystalTransportMan cMan = Bean<CrystalTransportMan>.Instance;
                cMan.OnArrive = (FFAction<string>)System.Delegate.Combine(cMan.OnArrive, new FFAction<string>(OnArrive));
            }
        }

        private static void OnArrive(string text)
        {
            // 不在此模块时重置
            if (!Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdCrystalTransportGroup))
            {
                // Clearing the own carrier id to roleId 0 makes
                // CrystalTransportCarrierShow.OnClick treat every carrier as someone else's; the
                // id is left as it is while the transport group window is active.
                Singleton<DataRun>.Instance.crystalTransportData.selfCarrierID = new PlayerId(0, 0);
            }
        }

        public static void AddEndRobEvent()
        {
            if (!hasEndRobEvent)
            {
                hasEndRobEvent = true;
            }
        }

        private static void OnEndRob()
        {
            string message = string.Empty;
            System.Collections.Generic.List<ConfBonus> propsList = null;

            if (Bean<CrystalTransportMan>.Instance.endRob)
            {
                propsList = NetDataUtil.GetRobIncome(Singleton<DataRun>.Instance.crystalTransportData.plunderColor1, Bean<CrystalTransportMan>.Instance.factionLevel, 0L);
                if (Config.crystaltransportconst.teamMemberMinCount > 1)
                {
                    propsList = NetDataUtil.MergeBonusList(propsList, NetDataUtil.GetRobIncome(Singleton<DataRun>.Instance.crystalTransportData.plunderColor2, Bean<CrystalTransportMan>.Instance.factionLevel, 0L));
                }

                message = NetDataUtil.AutoLocale("ui_crystal_transport_rob_win", string.Empty, string.Empty, string.Empty, propsList);
            }
            else
            {
                propsList = NetDataUtil.GetRobFailIncome(Bean<CrystalTransportMan>.Instance.factionLevel, 0L);
                message = NetDataUtil.AutoLocale("ui_crystal_transport_rob_lose", string.Empty, string.Empty, string.Empty, propsList);
            }
        }

        public static void AddEnterFailedEvent()
        {
            if (!hasEnterFailedEvent)
            {
                hasEnterFailedEvent = true;
                CrystalTransportMan cMan = Bean<CrystalTransportMan>.Instance;
                cMan.OnEnterFailedEvent = (FFAction)System.Delegate.Combine(cMan.OnEnterFailedEvent, new FFAction(OnEnterFailedEvent));
            }
        }

        private static void OnEnterFailedEvent()
        {
            // Without a faction an error is shown and the UI returns to the main town window.
            if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true, new UnityEngine.Vector3());
            }
            else if (Bean<CrystalTransportMan>.Instance.HasFirstOpenCost())
            {
                string title = Locale.L("ui_crystal_transport_no_data_title");
                string message = Locale.L("ui_crystal_transport_no_data_content");
                string button1 = Locale.L("ui.common.button.sure");
                string button2 = Locale.L("ui.common.button.cancel");

                UINodeEventListener callback = new UINodeEventListener();
                callback.onNodeFinish = (UINodeEvent evt) =>
                {
                    // Only a confirming answer continues; a null event or a cancel closes the
                    // dialog with no further action.
                    if ((evt != null) && evt.BoolenParam)
                    {
                        Bean<CrystalTransportMan>.Instance.centerBtnstatus = "2";

                        // Whether the activity is open and whether the player has a faction are
                        // checked again at confirm time, not when the dialog opened.
                        if (Bean<CrystalTransportMan>.Instance.IsActivityOpen())
                        {
                            if (Bean<LocalUserFactionMan>.Instance.MyFaction != null)
                            {
                                // If the setout main window is already active it is only told to
                                // refresh; otherwise it is opened.
                                if (Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmdActivity(CmdID.CmdCrystalTransportSetoutMain))
                                {
                                    Bean<CrystalTransportMan>.Instance.BroadcastOnWindowRefresh();
                                }
                                else
                                {
                                    Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUICrystalTransportSetout.Cmd(), null, false, new UnityEngine.Vector3());
                                }
                            }
                            else
                            {
                                FactionNullNotice();
                            }
                        }
                        else
                        {
                            NotOpenNotice();
                        }
                    }
                };

                DialogCreator.ShowYesNoMessage(title, message, button1, button2, callback);
            }
            else
            {
                // When HasFirstOpenCost is false, the info view for the first cost item of the
                // CrystalTransport raffle config is opened instead of a dialog.
                ConfRaffle selectItem = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport, true);
                ConfItem item = Config.Get<ConfItem>(selectItem.GetFirstCost().cost_id, true);
                ItemTool.OpenItemInfoOnly(item);
            }
        }

        public static void NotOpenNotice()
        {
            // Start and end are offsets parsed from the config strings and added to the beginning
            // of today, then shown as hours and minutes; for example, if startTime parses to 20
            // hours, the start is today's midnight plus 20 hours.
            long now = Bean<TimeMan>.Instance.BeginningOfToday();
            var config = Config.crystaltransportconst;
            long startTime = now + TimeUtil.ParseFormattedTimeSpan(config.startTime);
            long endTime = now + TimeUtil.ParseFormattedTimeSpan(config.endTime);

            UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_not_open", Bean<TimeMan>.Instance.CTimeToStringHM(startTime), Bean<TimeMan>.Instance.CTimeToStringHM(endTime)));
        }

        public static void FactionNullNotice()
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_faction_null"));
        }
    }
}
