/*
 * Adapts the shared room behaviour to the three-team room types. When shown, it wires the currency
 * bar's back button to leaving the room and points the simple chat at the room's chat channel. On
 * leave, it hides the three-team room window group. GetDungeonID maps the current room's configID
 * to a dungeon id by a type-specific lookup and returns 0 when nothing matches. The two nested
 * chat commands reopen their own simple chat window when the full chat closes.
 */
using System;
using CALTAVIA.Net;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class ThreeTeamRoomAdapter : RoomAdapter
    {
        public ThreeTeamRoomAdapter(RoomType roomType) : base(roomType)
        {
        }

        /// <summary>
        /// The base runs first. Each command is patched only when UIMan returns it, so a missing
        /// currency bar or chat window is skipped.
        /// </summary>
        public override void OnShow(GUIWindow window)
        {
            base.OnShow(window);

            GUIThreeTeamDungeonRoomInfo.CmdCommonCurrency commonCurrencyCmd = Bean<UIMan>.Instance.GetCmd<GUIThreeTeamDungeonRoomInfo.CmdCommonCurrency>(CmdID.CmdThreeTeamDungeonRoomCurrency);
            if (commonCurrencyCmd != null)
            {
                commonCurrencyCmd.onClickBack = OnClickBack;
            }

            CmdPublicChatSimple publicChatSimpleCmd = Bean<UIMan>.Instance.GetCmd<CmdPublicChatSimple>(CmdID.CmdThreeTeamDungeonRoomChatSimple);
            if (publicChatSimpleCmd != null)
            {
                publicChatSimpleCmd.SelectedChannel = GetRoomChatChannel();
            }
        }

        public override void OnHide()
        {
            base.OnHide();
        }

        public override void OnRefresh()
        {
            base.OnRefresh();
        }

        /// <summary>
        /// For every three-team room type, the back button leaves through the duplicate-room leave
        /// request.
        /// </summary>
        private void OnClickBack()
        {
           Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
        }

        /// <summary>
        /// Hides the whole three-team room window group.
        /// </summary>
        protected override void OnLeave()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdThreeTeamDungeonRoomGroup, null, true);
        }

        public override void OnBeginBattle()
        {
            base.OnBeginBattle();
        }

        /// <summary>
        /// ActivityThree returns the dungeon of the first triple-dungeon entry whose difficulty
        /// equals hardness. RandomDungeon and ItemMultiBattle return their config's dungeon_id.
        /// TaskMultiBattle returns the key of the first finish condition of the
        /// local-finish-room-dungeon type. A missing config, no match, or any other room type
        /// returns 0.
        /// </summary>
        public override int GetDungeonID()
        {
            DataRoomItemRun data = Singleton<DataRun>.Instance.roomData;
            if (data.roomType == RoomType.ActivityThree)
            {
                ConfFortuneTripleDungeon activityConf = Config.Get<ConfFortuneTripleDungeon>(data.configID, false);
                if (activityConf != null)
                {
                    if (activityConf.tripledungeons != null)
                    {
                        for (int i = 0, imax = activityConf.tripledungeons.Length; i < imax; ++i)
                        {
                            if (activityConf.tripledungeons[i] != null)
                            {
                                if (data.hardness == (int)activityConf.tripledungeons[i].difficulty) 
                                {
                                    return activityConf.tripledungeons[i].dungeon_id;
                                }
                            }
                        }
                    }
                }
            }
            else if (data.roomType == RoomType.RandomDungeon)
            {
                ConfTeamRandomDungeon conf = Config.Get<ConfTeamRandomDungeon>(data.configID, false);
                if (conf != null)
                {
                    return conf.dungeon_id;
                }
            }
            else if (data.roomType == RoomType.ItemMultiBattle)
            {
                ConfItemDungeon conf = Config.Get<ConfItemDungeon>(data.configID, false);
                if (conf != null)
                {
                    return conf.dungeon_id;
                }
            }
            else if (data.roomType == RoomType.TaskMultiBattle)
            {
                ConfTask conf = Config.Get<ConfTask>(data.configID, false);
                if (conf != null)
                {
                    if (conf.finish_conditions != null)
                    {
                        for (int i = 0, imax = conf.finish_conditions.Length; i < imax; ++i)
                        {
                            if (conf.finish_conditions[i] != null)
                            {
                                if(conf.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_ROOM_DUNGEON)
                                {
                                    return conf.finish_conditions[i].key;
                                }
                            }
                        }
                    }
                }
            }

            return 0;
        }

        public class CmdRandomDungeonPublicChatSimple : GUIPublicChatSimple.Cmd 
        {
            /// <summary>
            /// Closing the full chat opens a new simple chat command of this same type; each
            /// instance holds its own delegate.
            /// </summary>
            private System.Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new ThreeTeamRoomAdapter.CmdRandomDungeonPublicChatSimple());

            public CmdRandomDungeonPublicChatSimple()
                : base(CmdID.CmdTeamRandomDungeonRoomChatSimple)
            {
                WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                WindowStyle = GUIPublicChatSimple.Style.Guild;
            }

            /// <summary>
            /// These two ids link the random dungeon room's full chat and simple chat windows.
            /// </summary>
            public override CmdID FullChatCmdID { get { return CmdID.CmdTeamRandomDungeonRoomPublicChat; } }
            public override CmdID SimpleChatCmdID { get { return CmdID.CmdTeamRandomDungeonRoomChatSimple; } }

            public override System.Action FullChatCloseAction { get { return _FullChatCloseAction; } }
        }

        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            /// <summary>
            /// Same reopen-on-close behaviour as the random dungeon command, but for the three-team
            /// room chat windows.
            /// </summary>
            private System.Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new ThreeTeamRoomAdapter.CmdPublicChatSimple());

            public CmdPublicChatSimple()
                : base(CmdID.CmdThreeTeamDungeonRoomChatSimple)
            {
                WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                WindowStyle = GUIPublicChatSimple.Style.Guild;
            }

            public override CmdID FullChatCmdID { get { return CmdID.CmdThreeTeamDungeonRoomPublicChat; } }
            public override CmdID SimpleChatCmdID { get { return CmdID.CmdThreeTeamDungeonRoomChatSimple; } }

            public override System.Action FullChatCloseAction { get { return _FullChatCloseAction; } }
        }
    }

}
