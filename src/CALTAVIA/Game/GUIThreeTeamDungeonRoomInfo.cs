/*
 * Shows the info panel of a three-player room whose content depends on the room type in the shared
 * room data. Each refresh first blanks the labels and hides the optional areas. It then fills them
 * for the current type: an activity triple dungeon, an item dungeon, a random dungeon or a task
 * battle. Remaining reward counts come from Lua functions, and names come from config tables.
 * OnShow subscribes to room-refresh and role room-info events and marks the room UI as open, and
 * OnHide undoes both, so the two calls must stay paired. The buy button opens the shop's buy-times
 * window.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIThreeTeamDungeonRoomInfo : GUIWindow
    {
        Cmd Command { get { return this.GetCmd<Cmd>(); } }
        public class Cmd : CmdBase { public Cmd() : base(CmdID.CmdThreeTeamDungeonRoomInfo) { } }
        /// <summary>
        /// Currency bar command that uses the money-and-cash layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdThreeTeamDungeonRoomCurrency)
            {
                info = GUICommonCurrency.LayoutMoneyAndCash;
            }
        }
        /// <summary>
        /// The adapter takes the room type present in the run data when this command is
        /// constructed, not when the window opens.
        /// </summary>
        public class CmdRoomFrame : GUIThreeRoomFramework.Cmd
        {
            public CmdRoomFrame() : base(CmdID.CmdThreeTeamDungeonRoomMain)
            {
                action = new GUIThreeRoomFramework.CmdActionOpen { adapter = new ThreeTeamRoomAdapter( Singleton<DataRun>.Instance.roomData.roomType)  };
            }
        }

        public UILabel leftTotalTimesLabel;
        public UILabel leftTotalAwardTimesZeroLabel;
        public UILabel dungeonNameLabel;
        public UILabel fightpowerLabel;
        public UILabel dungeonDescLabel;
        public UILabel bottomLabel;
        /// <summary>
        /// Fetched on the first show from bottomLabel; it stays null if the label has no
        /// TweenAlpha, so every use checks for null first.
        /// </summary>
        TweenAlpha alphaAnim = null;

        /// <summary>
        /// Shown only for random dungeon rooms, where the remaining count and the buy button live.
        /// </summary>
        public GameObject buyTimesArea;
        public UILabel buyTimesLabel;
        public GameObject btnButyTimes;

        /// <summary>
        /// Shown only for task battles, and only to the room master.
        /// </summary>
        public GameObject bonusArea;
        /// <summary>
        /// Icon slots, filled in order from the task's bonus list; unused slots are hidden.
        /// </summary>
        public UIUnifiedIcon[] bonus;
        public UILabel bonusTitleLabel;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnButyTimes, OnBuyRewardsCount);
        }

        protected override void OnShow()
        {
            base.OnShow();
            Bean<RoomMan>.Instance.OnRoomRefresh += OnRoomRefresh;
            Bean<RoomMan>.Instance.IsInRoomUI = true;
            Bean<RoleMan>.Instance.OnRoomInfoChange += OnRoomInfoChange;

            // The lookup happens once; later shows reuse the cached tween.
            if (alphaAnim == null && bottomLabel != null)
                alphaAnim = bottomLabel.GetComponent<TweenAlpha>();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            OnRoomRefresh();

            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageThreeTeamDungeonRoomInfoShow");
            }, true);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<RoomMan>.Instance.OnRoomRefresh -= OnRoomRefresh;
            Bean<RoomMan>.Instance.IsInRoomUI = false;
            Bean<RoleMan>.Instance.OnRoomInfoChange -= OnRoomInfoChange;
        }

        void OnRoomRefresh()
        {
            RefreshTeamDungeonRoomInfo();
        }

        void OnRoomInfoChange()
        {
            RefreshTeamDungeonRoomInfo();
        }



        /// <summary>
        /// Opens the buy-times window for the shop id configured for random dungeon rewards, with
        /// VIP limits applied.
        /// </summary>
        void OnBuyRewardsCount()
        {
            int shopID = Config.teamrandomdungeonconst.reward_count_shop_hide_id;
            var cmd = new GUIShopBuyTimes.Cmd(shopID);
            cmd.vipConstrained = true;
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(cmd, null, true);
        }

        /// <summary>
        /// Blanks and hides first so that nothing from an earlier room type stays on screen. A room
        /// type that none of the branches handle leaves the panel blank.
        /// </summary>
        void RefreshTeamDungeonRoomInfo()
        {
            DataRoomItemRun data = Singleton<DataRun>.Instance.roomData;
            // Stays 0 when a Lua call returns nothing, which leads to the zero-count texts.
            int leftAwardTimes = 0;

            //显示文本消失
            buyTimesArea.SetActiveEx(false);
            bonusArea.SetActiveEx(false);
            dungeonNameLabel.SetTextEx("");
            fightpowerLabel.SetTextEx("");
            dungeonDescLabel.SetTextEx("");
            bottomLabel.SetTextEx("");
            // Hidden here and shown again only by the activity and item branches.
            // leftTotalAwardTimesZeroLabel is not part of this reset; each handled branch sets it
            // itself.
            leftTotalTimesLabel.SetActiveEx(false);
            leftTotalTimesLabel.SetTextEx("");


            // Activity triple dungeon: the remaining count comes from Lua using the activity and
            // config ids, and the dungeon comes from the triple-dungeon entry that matches the
            // room's hardness.
            if (data.roomType == RoomType.ActivityThree)
            {
                

                var objs = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "GetFortuneTripleDungeonRemainCount", data.activityID, data.configID);
                if (objs != null && objs.Length > 0)
                {
                    // Lua numbers arrive as a boxed double, which is unboxed and then truncated to
                    // int: 2.0 becomes 2. Any other boxed type throws on the unbox.
                    leftAwardTimes = (int)((double)objs[0]);
                }

                ConfFortuneTripleDungeon conf = Config.Get<ConfFortuneTripleDungeon>(data.configID);

                if (conf != null && conf.tripledungeons != null)
                {
                    // Provisional name made of the localized config name followed by the
                    // difficulty enum's name. A matching entry below replaces it with the
                    // dungeon's own name.
                    dungeonNameLabel.SetTextEx(Locale.L(conf.name) + ((ConfTripleDungeon.Difficulty)data.hardness).ToString());
                    for (int i = 0, len = conf.tripledungeons.Length; i < len; ++i)
                    {
                        if (conf.tripledungeons[i] != null)
                        {
                            // Entries are matched on the room's hardness; if several match, the
                            // last one's name and fight power win.
                            if (data.hardness == (int)conf.tripledungeons[i].difficulty)
                            {
                                ConfDungeon innerconf = Config.Get<ConfDungeon>(conf.tripledungeons[i].dungeon_id);
                                if (innerconf != null)
                                {
                                    dungeonNameLabel.SetTextEx(innerconf.Name);
                                    // Only this branch fills the required fight power label.
                                    fightpowerLabel.SetTextEx(Locale.L("ui.three.team.dungeon.room.info.fightpower", innerconf.req_fight_power.ToString()));
                                }
                            }
                        }
                    }
                }
               
                leftTotalTimesLabel.SetActiveEx( true);
                // Same choice as the other count branches: above 0, show the count and clear the
                // notice; otherwise show the zero text and the no-reward notice.
                if (leftAwardTimes > 0)
                {
                    leftTotalTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times", leftAwardTimes));
                    leftTotalAwardTimesZeroLabel.SetTextEx("");
                }
                else
                {
                    leftTotalTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times.zero", leftAwardTimes));
                    leftTotalAwardTimesZeroLabel.SetTextEx(Locale.L("ui.team.dungeon.info.award.times.zero"));
                }

            }
            else if (data.roomType == RoomType.ItemMultiBattle )
            {
                // Item dungeon: the remaining count is looked up by the item dungeon's group id.
                // With no config, the count stays 0 and the name stays blank, but the count label
                // is still shown.
                var conf = Config.Get<ConfItemDungeon>(data.configID);
                if (conf != null)
                {
                    var objs = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ItemDungeonMan", "GetRemainAwardCount", conf.group_id);
                    if (objs != null && objs.Length > 0)
                    {
                        leftAwardTimes = (int)((double)objs[0]);
                    }
                    var innerconf = Config.Get<ConfDungeon>(conf.dungeon_id);
                    if (innerconf != null)
                    {
                        dungeonNameLabel.SetTextEx(innerconf.Name);
                    }
                }

                leftTotalTimesLabel.SetActiveEx(true);
                if (leftAwardTimes > 0)
                {
                    leftTotalTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times", leftAwardTimes));
                    leftTotalAwardTimesZeroLabel.SetTextEx("");
                }
                else
                {
                    leftTotalTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times.zero", leftAwardTimes));
                    leftTotalAwardTimesZeroLabel.SetTextEx(Locale.L("ui.team.dungeon.info.award.times.zero"));
                }

            }
            else if (data.roomType == RoomType.RandomDungeon )
            {
                // Random dungeon: Lua is called with no arguments, and the result goes to the
                // buy-times area instead of the total label.
                var objs = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TeamRandomDungeonMan", "GetRemainAwardCount");
                if (objs != null && objs.Length > 0)
                {
                    leftAwardTimes = (int)((double)objs[0]);
                    LogMan.Log("RefreshTeamDungeonRoomInfo  leftAwardTimes: " + leftAwardTimes);
                }
                else
                {
                    LogMan.Log("RefreshTeamDungeonRoomInfo  aaaaaaaaa wrong way ");
                }

                ConfTeamRandomDungeon conf = Config.Get<ConfTeamRandomDungeon>(data.configID);
                if (conf != null)
                {
                    ConfDungeon dungeoninfo = Config.Get<ConfDungeon>(conf.dungeon_id);
                    if (dungeoninfo != null)
                    {
                        dungeonNameLabel.SetTextEx(dungeoninfo.Name);
                    }

                    // The description key ends with the element type as an integer, so each
                    // element has its own text.
                    dungeonDescLabel.SetTextEx(Locale.L("ui.loop.monster.room.desc." + (int)conf.element_type));
                }

                buyTimesArea.SetActiveEx( true);
                if (leftAwardTimes > 0)
                {
                    // The count text also shows the configured daily limit, for example 2 left of
                    // a daily limit of 5.
                    buyTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times.special", leftAwardTimes, Config.teamrandomdungeonconst.daily_reward_times));
                    leftTotalAwardTimesZeroLabel.SetTextEx("");
                }
                else
                {
                    buyTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times.zero.special", leftAwardTimes, Config.teamrandomdungeonconst.daily_reward_times));
                    leftTotalAwardTimesZeroLabel.SetTextEx(Locale.L("ui.team.dungeon.info.award.times.zero"));
                }


                // Hint text for the bottom label: a match with the player's own random hero takes
                // priority over a match with another member's. Either match turns the fade tween
                // on.
                if( conf != null)
                {               
                    string elementTypeStr = Locale.L("ui.loop.monster.dungeon.color." + (int)conf.element_type);
                    if (Bean<RoomMan>.Instance.IsRandomSelfHeroSameAsDungeonElement(conf.element_type))
                    {
                        bottomLabel.SetTextEx(Locale.L("ui_room_three_bottom_random_self_same", elementTypeStr));
                        if (alphaAnim != null) alphaAnim.enabled = true;
                    }
                    else if (Bean<RoomMan>.Instance.IsRandomOtherHeroSameAsDungeonElement(conf.element_type))
                    {
                        bottomLabel.SetTextEx(Locale.L("ui_room_three_bottom_random_other_same", elementTypeStr));
                        if (alphaAnim != null) alphaAnim.enabled = true;
                    }
                    else
                    {
                        // With no match, the tween is turned off and the alpha is set back to 1,
                        // so the label does not stay partly faded.
                        bottomLabel.SetTextEx(Locale.L("ui_room_three_bottom_random_default", elementTypeStr));
                        if (alphaAnim != null) alphaAnim.enabled = false;
                        bottomLabel.SetAlphaEx(1f);
                    }
                }
            }
            else if( data.roomType== RoomType.TaskMultiBattle)
            {
                // Task battle: the dungeon comes from the task's finish conditions.
                ConfTask task = Config.Get<ConfTask>(data.configID);
                if( task != null)
                {
                    int finishConditionType = 0;
                    if (task != null && task.finish_conditions != null)
                    {
                        // Takes the key of the first finish condition of the room-dungeon type and
                        // uses it as a dungeon id; later matches are ignored.
                        for (int i = 0, len = task.finish_conditions.Length; i < len; ++i)
                        {
                            if (task.finish_conditions[i] != null && task.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_ROOM_DUNGEON)
                            {
                                finishConditionType = task.finish_conditions[i].key;
                                break;
                            }
                        }
                    }

                    // 0 means no such condition was found, so the name stays blank.
                    if (finishConditionType > 0)
                    {
                        ConfDungeon conf = Config.Get<ConfDungeon>(finishConditionType);
                        if (conf != null)
                        {
                            dungeonNameLabel.SetTextEx(conf.Name);
                        }
                    }
                }

                leftTotalAwardTimesZeroLabel.SetTextEx("");
                // Only the room master sees the bonus area, and only when the task config exists.
                if (task != null && Bean<RoomMan>.Instance.IsMaster())
                {
                    bonusArea.SetActiveEx( true);
                    string stateString = "0";
                    if (task.bonuses != null)
                    {
                        // The status name is the bonus count capped at 4: 6 bonuses give "4", 3
                        // give "3", and a null list gives "0".
                        if (task.bonuses.Length > 4)
                            stateString = "4";
                        else
                            stateString = task.bonuses.Length.ToString();
                    }
                    UIStatus.SetStatus(bonusArea, stateString);

                    if (task.bonuses != null && bonus != null)
                    {
                        // Slot n shows bonus n with its count and a tip while n is below the bonus
                        // count. With 4 slots and 2 bonuses, slots 2 and 3 are hidden.
                        for (int bn = 0; bn < bonus.Length; ++bn)
                        {
                            if (bn < task.bonuses.Length)
                            {
                                bonus[bn].Params.SetShowTip(true);
                                bonus[bn].ShowEx(task.bonuses[bn]).SetCount( (long)task.bonuses[bn].bonus_count);
                            }
                            else
                            {
                                bonus[bn].SetActiveEx( false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This page offers no tutorial buttons: GetButton returns null and DoTutorialStep does
        /// nothing.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }
        
    }
}
