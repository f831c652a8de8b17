/*
 * Team-dungeon reward window in which each teammate flips one of a row of reward cards within a
 * countdown. OnInit hooks the background flop task's notify event and prepares a pool of card
 * clones. OnShow allocates the cards, starts the countdown, auto-close and close-delay timers, and
 * gives each robot teammate a random flip time. _OnLateUpdate runs the countdown, opens a random
 * card for the host when it expires, flips robot cards, ticks the cards and decides when the
 * window may close. Server notifies open the flipper's card with their stored bonus, and once the
 * host has flipped, emoticon buttons send a team chat message that appears on the sender's opened
 * card.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUITeamDungeonReward : CALTAVIA.Unity.GUIWindow
    {
        #region DATA STRUCTURE

        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public int Size { get; set; }
            public Cmd(int size)
                : base(CmdID.CmdTeamDungeonReward)
            {
                Size = size;
            }
        }

        #endregion

        public UIGrid gridItem;
        public UILabel lbCountdown;
        public Collider btnClose;
        public GUITeamDungeonRewardItem rewardItem;

        //表情的container节点
        public GameObject goExpressionRoot;
        public GameObject[] goExpressions;
        public Collider[] btnExpression;
        public UIEmoticonLabel[] lbExpression;
        public GameObject[] goExpressionSelected;

        /// <summary>
        /// Cards in slot order. The indices used by notifies, robots and _notOpenIndex all refer to
        /// positions in this list.
        /// </summary>
        private List<GUITeamDungeonRewardItem> _rewards = new List<GUITeamDungeonRewardItem>();
        private GameObjectPool _pools;
        private int _countdown;
        private Unique.Counter _timer = new Unique.Counter(0);
        /// <summary>
        /// Positions in _rewards of cards not yet opened. Both robot flips and server notifies
        /// remove entries from it.
        /// </summary>
        private List<int> _notOpenIndex = new List<int>();
        /// <summary>
        /// Set by the host's first flop notify or when the auto-close timer runs out. After that
        /// the countdown is hidden and the close delay starts counting.
        /// </summary>
        private bool _hasOpened = false;
        /// <summary>
        /// Flip time in seconds for each robot teammate, compared against _timer.Current. Entries
        /// are removed once the robot has flipped.
        /// </summary>
        private Dictionary<Client.Character.Player,float> _robotTimer = new Dictionary<Client.Character.Player,float>();
        /// <summary>
        /// Redefined in OnShow as the countdown plus 3 seconds.
        /// </summary>
        private Unique.Counter _autoCloseTimer = new Unique.Counter(7f);
        /// <summary>
        /// Redefined in OnShow from teamDungeonRewardShowTime. It counts only after _hasOpened is
        /// set, and when it completes the window may close.
        /// </summary>
        private Unique.Counter _delayCloseTimer = new Unique.Counter(3f);
        private bool _canClose = false;
        /// <summary>
        /// Card position chosen by _RandomOpen for the host, or -1 until then. Robots never open
        /// that position, and once it is set they flip without waiting for their own times.
        /// </summary>
        private int playerRandomFlopIndex = -1;
        /// <summary>
        /// Limits the host to one emoticon per showing. It is set when the host's own chat message
        /// comes back.
        /// </summary>
        private bool hasSendExpression = false;
        /// <summary>
        /// Set to 4 in OnShow, which is the number of cards allocated.
        /// </summary>
        private int _rewardSize;

        /// <summary>
        /// Queues loading of the card's box asset and its dependencies so that it is ready before
        /// the window shows.
        /// </summary>
        protected override void OnPreloadBeforeShow(System.Collections.Generic.IList<IBundleLoadOperation> operations)
        {
            if (rewardItem != null)
            {
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(rewardItem.gfxBox));
            }
        }

        /// <summary>
        /// The flop task is created and registered with the network manager only when no instance
        /// exists, so every window shares one instance. The notify handler added here is removed in
        /// OnBeforeDestroy.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            if (BackgroundSingletonTask<BGTaskTeamDungeonFlop>.Instance == null)
            {
                Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskTeamDungeonFlop>.CreateInstance());

            }

            BackgroundSingletonTask<BGTaskTeamDungeonFlop>.Instance.OnFlopNotify += _OnRecvOpenNotify;
            _countdown = Config.fight.ui.teamDungeonRewardCountdown;

            btnClose.OnClick(OnClickGet);
            goExpressionRoot.SetActiveEx(false);

            _rewards.Clear();
            _notOpenIndex.Clear();

            // The pool clones the template rewardItem, and each clone is parented under the grid
            // by _OnClone. The template itself is hidden so that only the clones appear.
            if (rewardItem!=null&&_pools == null)
            {

                _pools = new GameObjectPool(rewardItem.gameObject);
                _pools.OnClone = _OnClone;
                rewardItem.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Ignored until _canClose has been set by the close delay or by the room stopping.
        /// </summary>
        private void OnClickGet()
        {
            if (_canClose)
            {
                Finish();
            }
        }

        /// <summary>
        /// Handles team emoticon messages. When the host sent the message, it marks the emoticon as
        /// sent and hides the panel. The message is then shown on the first opened card flipped by
        /// the sender.
        /// </summary>
        private void OnReceiveChatItem(BaseChatItemData item)
        {
            string message = UIChatTools.LogAndExtractTeamChatMessage(item.LocaledText);
            PlayerId playerId = item.playerId;

            bool isSelf = playerId == Client.Character.PlayerManager.Instance.GetHostPlayer().PlayerID;

            Client.Character.Player player = null;
            if (isSelf)
            {
                hasSendExpression = true;
                player = Client.Character.PlayerManager.Instance.GetHostPlayer();
                goExpressionRoot.SetActiveEx(false);
            }
            else
            {
                player = Client.Character.PlayerManager.Instance.GetPlayer(playerId);
            }
            
            for (int i= 0; i < _rewards.Count; ++i)
            {
                if (_rewards[i].IsOpen&&_rewards[i].Flopper==playerId)
                {
                    _rewards[i].ShowFace(message);
                    break;
                }
            }
        }

        /// <summary>
        /// index selects from the team-reward emoticon list and must fall within it. The message is
        /// sent only after the channel, chat-energy and legality checks pass; the energy check may
        /// open the shop instead. Only after sending is button index marked as selected.
        /// </summary>
        public void OnClickExpression(int index)
        {
            if (hasSendExpression)
                return;

            List<EmoticonSymbol> TeamTeamRewardEmoticonSymbolList = Bean<EmoticonSymbolMan>.Instance.AnimTeamRewardEmoticonSymbolList;
            string msg = UIChatTools.FormatTeamChatMessage(TeamTeamRewardEmoticonSymbolList[index].Sequence, "3");
            var item = BaseChatItemData.Create(ChatChannel.TEAM, msg, BaseChatItemData.ChatContentType.Common0, null);

            if (item == null)
                return;

            bool isChannelSendable = Bean<ChatMan>.Instance.IsChannelSendable(item.chatChannel);
            if (!isChannelSendable)
            {
                string channelName = UIChatTools.GetChannelName(item.chatChannel);
                string errMsg = Locale.L("ui_chat_cannot_send_message_in_this_channel", channelName);
                UIUtils.ShowSystemErrorMessage(errMsg);
                return;
            }

            if (UIChatTools.ShowShopIfNoChatEnergy(item.chatChannel, true))
                return;

            var errorCode = Bean<ChatMan>.Instance.CheckChatLegal(item.LocaledText, item.chatChannel);
            if (errorCode != EChatCheckRes.CanChat)
            {
                UIChatTools.ShowChatFailedError(errorCode, ChatChannel.TEAM);
                return;
            }

            Bean<ChatMan>.Instance.SendPublicChat(item);

            for(int i =0;i< goExpressionSelected.Length; ++i)
            {
                goExpressionSelected[i].SetActiveEx(i == index);
            }
            
        }

        /// <summary>
        /// Builds four cards from the pool, each recording its slot index and added to the
        /// not-opened list. Robot teammates are non-host players whose current leader uses
        /// RobotAvatarHeroBehaviour. Each robot gets a random flip time between 0.5 seconds and 0.5
        /// seconds before the countdown ends, so a 10-second countdown gives a time between 0.5 and
        /// 9.5.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            Bean<ChatMan>.Instance.OnRecvTeamChatEmotionMessage += OnReceiveChatItem;

            _rewardSize = 4;

            for (int i = 0; i < _rewardSize; ++i)
            { 
                GameObject obj = _pools.Alloc();
                var reward = obj.GetComponent<GUITeamDungeonRewardItem>();
                if (reward != null)
                {
                    reward.Init(i);
                    _rewards.Add(reward);
                    _notOpenIndex.Add(i);
                }
            }
            gridItem.Reposition();

            _timer.Redefine(_countdown);

            // Auto-close fires 3 seconds after the countdown ends; a countdown of 10 gives 13
            // seconds.
            _autoCloseTimer.Redefine(_countdown + 3);
            _delayCloseTimer.Redefine(Config.fight.ui.teamDungeonRewardShowTime);
            lbCountdown.SetTextEx((int)_timer.Remain);
            lbCountdown.SetActiveEx(true);
            _robotTimer.Clear();
            var iter = Client.Character.PlayerManager.Instance.GetEnumerator();
            while (iter.MoveNext())
            {
                bool isRobot = iter.Current.Value.PlayerID != Client.Character.PlayerManager.Instance.GetHostPlayer().PlayerID
                               && iter.Current.Value.CurrentLeader.Behavior is Client.Character.RobotAvatarHeroBehaviour;

                if (isRobot)
                {
                    float randTime = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingleRange(0.5f, _timer.Remain - 0.5f);
                    _robotTimer.Add(iter.Current.Value, randTime);
                }
            }

            // 表情
            List<EmoticonSymbol> TeamTeamRewardEmoticonSymbolList = Bean<EmoticonSymbolMan>.Instance.AnimTeamRewardEmoticonSymbolList;
            for (int i = 0; i < goExpressions.Length; ++i)
            {
                // Each button's click lambda captures this copy of i, so every button passes its
                // own index.
                int index = i;
                goExpressionSelected[i].SetActiveEx(false);
                // Buttons beyond the number of available emoticon symbols are hidden.
                if (index < TeamTeamRewardEmoticonSymbolList.Count)
                {
                    goExpressions[i].SetActiveEx(true);
                    btnExpression[i].OnClick(() => OnClickExpression(index));
                    lbExpression[i].overflowMethod = UILabel.Overflow.ResizeFreely;
                    lbExpression[i].InitSymbolList(TeamTeamRewardEmoticonSymbolList);
                    lbExpression[i].SetTextEx(TeamTeamRewardEmoticonSymbolList[i].Sequence);
                }
                else
                {
                    goExpressions[i].SetActiveEx(false);
                }
            }

            // Per-show state is reset here, so a reopened window starts with no flip, no emoticon
            // sent and closing disabled.
            _delayCloseTimer.Reset();
            _canClose = false;
            _hasOpened = false;
            hasSendExpression = false;
            playerRandomFlopIndex = -1;
        }

        /// <summary>
        /// Each frame, while the host has not flipped, the countdown advances and its remaining
        /// whole seconds are shown. If the countdown ends first, _RandomOpen clicks a card for the
        /// host and _timer is redefined to 1 second. Robots then flip and the cards tick. The
        /// auto-close timer can force _hasOpened, after which the close delay allows closing. If
        /// the room manager stops working, the window finishes at once.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();

            if (_hasOpened || (_timer.IsNotExceed() && _timer.Increase(Time.deltaTime)))
            {
                lbCountdown.SetActiveEx(false);
                if (!_hasOpened)
                {
                    // The host did not flip in time, so a random unopened card is clicked for them
                    // and recorded in playerRandomFlopIndex so that robots avoid it.
                    _RandomOpen();
                    _timer.Redefine(1);
                }
                else
                {
                    // _timer keeps advancing after the host has flipped, because _FlopRobot
                    // compares robot flip times against _timer.Current.
                    _timer.Increase(Time.deltaTime);
                }
            }
            else
            {
                 lbCountdown.SetTextEx((int)_timer.Remain);
            }

            _FlopRobot();

            for (int i = 0; i < _rewards.Count; ++i)
            {
                _rewards[i].Tick(Time.deltaTime);
            }

            if (_autoCloseTimer.IsNotExceed())
            {
                if (_autoCloseTimer.Increase(Time.deltaTime))
                {
                    _hasOpened = true;
                }
            }

            if (_hasOpened)
            {
                if (_delayCloseTimer.Increase(Time.deltaTime))
                {
                    _canClose = true;
                }
            }

            // Leaving the room ends the window regardless of the timers.
            if(!Bean<RoomMan>.Instance.IsWorking())
            {
                _canClose = true;
                Finish();
            }
        }

        /// <summary>
        /// Unsubscribes from chat, returns the pooled cards and clears the per-show lists so that
        /// the next OnShow rebuilds them.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            Bean<ChatMan>.Instance.OnRecvTeamChatEmotionMessage -= OnReceiveChatItem;
            _pools.Release();
            _rewards.Clear();
            _notOpenIndex.Clear();
            _robotTimer.Clear();
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            BackgroundSingletonTask<BGTaskTeamDungeonFlop>.Instance.OnFlopNotify -= _OnRecvOpenNotify;
        }

        /// <summary>
        /// Picks a random position in _notOpenIndex; Random.Range with int bounds excludes the
        /// upper bound. It then clicks that card without removing the index. At least one unopened
        /// card must remain.
        /// </summary>
        private void _RandomOpen()
        {
            int rewardIdx = UnityEngine.Random.Range(0, _notOpenIndex.Count);
            if (_rewards.Count > _notOpenIndex[rewardIdx])
            {
                _rewards[_notOpenIndex[rewardIdx]].ClickOpen();
                playerRandomFlopIndex = _notOpenIndex[rewardIdx];
            }
        }

        private void _OnClone(GameObject go)
        {
            go.transform.SetParent(gridItem.transform,false);
        }

        /// <summary>
        /// A robot flips once _timer reaches its time, or immediately after the host's random card
        /// has been chosen. It draws an unopened position and skips this frame if that is the
        /// host's random card. Otherwise it opens the card with a team-dungeon flop bonus, removes
        /// the index and records the robot. Robots are removed from _robotTimer only after the
        /// loop, because the dictionary cannot change while it is being enumerated.
        /// </summary>
        private void _FlopRobot()
        {
            using (var flopped = TempList<Client.Character.Player>.Alloc())
            {
                var iter = _robotTimer.GetEnumerator();
                while (iter.MoveNext())
                {
                    if (_timer.Current >= iter.Current.Value||playerRandomFlopIndex!=-1)
                    {
                        int rewardIdx = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomIntRange(0, _notOpenIndex.Count - 1);
                        if (playerRandomFlopIndex == _notOpenIndex[rewardIdx])
                        {
                            continue;
                        }
                        else
                        {
                            _rewards[_notOpenIndex[rewardIdx]].Open(DungeonTool.GetTeamDungeonFlopBonus(), iter.Current.Key);
                            _notOpenIndex.RemoveAt(rewardIdx);
                            flopped.Add(iter.Current.Key);
                        }

                    }
                }
                for (int i = 0;i < flopped.Count;++i)
                    _robotTimer.Remove(flopped[i]);
            }
        }

        /// <summary>
        /// The host's first notify sets _hasOpened, disables opening on every card and shows the
        /// emoticon panel; later host notifies are ignored. For any flipper with a known player, a
        /// stored teammate reward and a card index within range, that card opens with the stored
        /// bonus and its index leaves the not-opened list.
        /// </summary>
        private void _OnRecvOpenNotify(LANRAREL.Realm.RoomTeamDungeonFlopNotify msg)
        {
            // Builds the player id from the message's flipper id together with its server id.
            var playerId = new PlayerId(msg.floper, msg.serverId);

            bool isSelf = playerId == Client.Character.PlayerManager.Instance.GetHostPlayer().PlayerID;

            Client.Character.Player player = null;
            if (isSelf)
            {
                if (_hasOpened)
                    return;

                _hasOpened = true;
                player = Client.Character.PlayerManager.Instance.GetHostPlayer();
                //设置其中某一个窗口可以发送表情后才开放表情界面
                for(int i = 0; i < _rewards.Count; ++i)
                {
                    _rewards[i].CanOpen = false;
                }
                goExpressionRoot.SetActiveEx(true);
            }
            else
            {
                player = Client.Character.PlayerManager.Instance.GetPlayer(playerId);
            }

            var run = Singleton<DataRun>.Instance.dungeons;
            if (player != null && run.teammateRewards.ContainsKey(playerId) && _rewards.Count > msg.index)
            {
                var item = run.teammateRewards[playerId];
                ConfBonus confBonus = new ConfBonus()
                {
                    bonus_type = (EGoodsType)item.bonusType,
                    bonus_id = item.bonusId,
                    bonus_count = item.bonusCount,
                };

                

                _rewards[(int)msg.index].Open(confBonus, player);
                _notOpenIndex.Remove((int)msg.index);
            }

        }
    }
}
