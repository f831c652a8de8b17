/*
 * Team-fight HUD showing a portrait per player, a host revive countdown and an emoticon chat
 * picker. GUIFightTalkHeroInfo handles one player's portrait. It tracks that player's death and
 * revival itself and shows a countdown, an offline marker and a speech bubble that hides after
 * three seconds. GUIFightTripleTeamDungeon builds everything in OnShow: it subscribes to team
 * emoticon chat and host death, binds the host and then other players to portrait slots keyed by
 * PlayerId, and fills pooled chat rows from the team emoticon symbol list. OnHide undoes these
 * steps, and each late update ticks all portraits and the host countdown.
 */
using UnityEngine;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using CALTAVIA.Unity;
using Client.StageUnits;
using Metadata;
using System.Collections.Generic;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIFightTalkHeroInfo: MonoBehaviour
    {
        public GUIFightMainHeroInfo info;
        public GameObject goTalk;
        public UIEmoticonLabel emotionLabel;
        public Collider btnHead;
        public GameObject goOffline;
        public GameObject goDeadCountdown;
        public UILabel lbDeadCountdown;

        /// <summary>
        /// Set by Init; Tick does nothing until then.
        /// </summary>
        private Player player;

        private bool isDead = false;
        private float deadTime = 0f;
        /// <summary>
        /// Seconds counted down after death. The value is fixed here at 15, unlike the window,
        /// which reads its value from config.
        /// </summary>
        private float deadTotalTime = 15f;
        /// <summary>
        /// -1 never matches a computed countdown, which is always 0 or more, so the label is
        /// written on the first dead tick.
        /// </summary>
        private int countdown = - 1;

        private Counter talkShowTime = new Counter(3f);

        public void Init(Player player, int index, bool castUtils)
        {
            this.player = player;
            info.Init(null, castUtils);
            info.SetHeroIndex(player, index);

            goOffline.SetActiveEx(false);
            goTalk.SetActiveEx(false);
            goDeadCountdown.SetActiveEx(false);

            isDead = false;

            talkShowTime.Redefine(3.0f);
            // Marks the timer as already run out, so the bubble stays hidden until Talk resets it.
            talkShowTime.Exceed();

            emotionLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
            emotionLabel.InitSymbolList(Bean<CALTAVIA.Unity.EmoticonSymbolMan>.Instance.AnimTeamEmoticonSymbolList);

            // A head click goes to SetCamera, which acts only while the host player is dead.
            UIEventUtils.OnClick(btnHead, SetCamera);
        }

        public void Talk(string lb)
        {
            emotionLabel.text = lb;
            goTalk.SetActiveEx(true);
            // Restarts the three-second timer, so a new message keeps the bubble up for the full
            // time.
            talkShowTime.Reset();
        }

        public void Tick(float deltaTime)
        {
            if (player == null)
                return;

            info.Tick(deltaTime);

            // 动态检测死亡状态
            if (!isDead)
            {
                if (player != null && player.IsDead())
                {
                    isDead = true;
                    // Death time uses stage time rather than deltaTime, so the countdown follows
                    // StageManager's clock.
                    deadTime = StageManager.Instance.time;
                    goDeadCountdown.SetActiveEx(true);
                }
            }
            else
            {
                // 倒计时
                int totalTime = Mathf.FloorToInt(StageManager.Instance.time - deadTime);
                // Elapsed whole seconds are floored first: after 4.7 s dead, totalTime is 4 and
                // the label reads 11 of 15. It clamps at 0 and stays there until revival.
                int currentCountdown = Mathf.CeilToInt(deadTotalTime - totalTime);
                currentCountdown = Mathf.Max(0, currentCountdown);
                if (currentCountdown != countdown)
                {
                    countdown = currentCountdown;
                    lbDeadCountdown.SetTextEx(countdown);
                }

                // 动态检测是否复活
                if (player != null && !player.IsDead())
                {
                    isDead = false;
                    deadTime = 0f;
                    countdown = -1;
                    goDeadCountdown.SetActiveEx(false);
                }
            }

            // 倒计时，如果经过足够时间，则隐藏
            if (talkShowTime.IsNotExceed())
            {
                // Once Increase reports three seconds reached, the bubble hides and IsNotExceed
                // stays false until the next Talk.
                if (talkShowTime.Increase(deltaTime))
                {
                    goTalk.SetActiveEx(false);
                }
            }

            // 更新离线状态
            goOffline.SetActiveEx(Bean<CoopBattleMan>.Instance.IsCoopBossPlayerOffline(player.PlayerID));
        }

        private void SetCamera()
        {
            HostPlayer target = PlayerManager.Instance.GetHostPlayer();
            // A living host keeps its normal camera; OnHostPlayerAlive later returns the camera to
            // the host leader.
            if (target != null && target.IsDead())
            {
                Unique.Cameras.SmartCamera.Instance.SetFollowTarget(player.Avatar.GetSimpleTransform());
            }
        }
    }

    public class GUIFightTripleTeamDungeon : GUIWindow
    {
        #region 类型

        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFightTripleMain) { }
        }

        #endregion

        #region 子物件

        /// <summary>
        /// Emoticons per chat row. OnShow divides the symbol count by this value, so it must be
        /// above 0.
        /// </summary>
        public int chatItemCountPerLine;

        public GUIFightTalkHeroInfo selfInfo;

        public GUIFightTalkHeroInfo[] otherInfos;

        public GameObject goCountdown;

        public UILabel lbCountdown;

        public Collider btnChat;

        public GameObject goChat;

        public GameObject goLineRoot;

        public GameObject goChatItem;

        public GameObject goChatLine;

        public VerticalLayout vLayout;

        #endregion

        #region member

        /// <summary>
        /// Host death state for the window's own countdown. totalDeadTime is replaced from config
        /// in OnInit.
        /// </summary>
        bool isDead = false;
        float deadTime = 0f;
        float totalDeadTime = 15f;

        /// <summary>
        /// One portrait per player, filled in OnShow and cleared in OnHide. It routes incoming chat
        /// to the right bubble and drives the per-frame ticks.
        /// </summary>
        private Dictionary<PlayerId, GUIFightTalkHeroInfo> infos = new Dictionary<PlayerId, GUIFightTalkHeroInfo>();

        private GameObjectPool emotionItemPool;
        private GameObjectPool emotionLinePool;

        #endregion

        int countdown = -1;

        protected override void OnInit()
        {
            base.OnInit();

            totalDeadTime = Config.triplebattleconst.deadTime;
            countdown = -1;

            UIEventUtils.OnClick(btnChat, OpenChatPanel);
        }

        protected override void OnShow()
        {
            // 监听队聊消息
            ChatMan chatMan = Bean<ChatMan>.Instance;
            chatMan.OnRecvTeamChatEmotionMessage += OnReceiveChatItem;

            // 监听主角玩家死亡
            StageEventManager.Instance.SubscribeEvent(StageEventType.HostPlayerDead, OnHostPlayerDead);

            // 构建表情聊天
            emotionItemPool = new GameObjectPool(goChatItem);
            emotionLinePool = new GameObjectPool(goChatLine);
            goChatItem.SetActiveEx(false);
            goChatLine.SetActiveEx(false);

            goChat.SetActiveEx(false);

            // 刷新玩家
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.Avatar != null)
            {
                selfInfo.Init(hostPlayer, 0, true);

                // Dictionary.Add throws on a duplicate key; the Clear in OnHide makes room for the
                // next OnShow.
                infos.Add(hostPlayer.PlayerID, selfInfo);
            }

            // All other slots start hidden. Only slots given a player are shown, in enumeration
            // order, and players beyond the slot count get no portrait.
            for (int i = 0; i < otherInfos.Length; ++i)
            {
                otherInfos[i].SetActiveEx(false);
            }
            var iter = PlayerManager.Instance.GetEnumerator();
            int index = 0;
            while (iter.MoveNext())
            {
                var player = iter.Current.Value;
                if (player == hostPlayer)
                {
                    continue;
                }

                if (otherInfos.Length > index)
                {
                    otherInfos[index].SetActiveEx(true);
                    otherInfos[index].Init(player, 0, false);
                    infos.Add(player.PlayerID, otherInfos[index]);
                    index++;
                }
            }

            // 倒计时复位
            goCountdown.SetActiveEx(false);

            List<CALTAVIA.Unity.EmoticonSymbol> symbolTeamList = Bean<CALTAVIA.Unity.EmoticonSymbolMan>.Instance.AnimTeamEmoticonSymbolList;
            if (symbolTeamList != null)
            {
                // Rows needed, rounded up: 14 symbols at 4 per row give 3.5, so 4 rows are built
                // and the last holds 2 items.
                int linecount = Mathf.CeilToInt(symbolTeamList.Count * 1.0f / this.chatItemCountPerLine);
                for (int i = 0; i < linecount; i++)
                {
                    GameObject line = emotionLinePool.Alloc();
                    line.transform.SetParent(goLineRoot.transform, false);

                    var lineScript = line.GetComponent<GUIFightChatLine>();
                    if (lineScript == null)
                        continue;

                    for (int j = 0; j < this.chatItemCountPerLine; j++)
                    {
                        var idx = i * this.chatItemCountPerLine + j;
                        if (idx < symbolTeamList.Count)
                        {
                            var symbol = symbolTeamList[idx];
                            GameObject item = emotionItemPool.Alloc();
                            var itemScript = item.GetComponent<GUIFightChatItem>();
                            if (itemScript != null)
                            {
                                // Shows the symbol's name, while a click sends its sequence.
                                itemScript.Show(symbol.Emotname, symbol.Sequence);
                                itemScript.OnClickChat(OnClickEmotion);
                                lineScript.AddItem(itemScript);
                            }
                        }
                    }
                    // Each row lays out its items before the vertical layout places the rows.
                    lineScript.Relayout();
                }
                vLayout.Relayout();
            }

        }

        protected override void OnHide()
        {
            ChatMan chatMan = Bean<ChatMan>.Instance;
            // Mirrors each subscription made in OnShow.
            chatMan.OnRecvTeamChatEmotionMessage -= OnReceiveChatItem;

            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HostPlayerDead, OnHostPlayerDead);

            // The pools are rebuilt on every OnShow, so they are released and dropped here.
            emotionLinePool.Release();
            emotionLinePool = null;

            emotionItemPool.Release();
            emotionItemPool = null;

            infos.Clear();

            // Removes the rows still parented under goLineRoot, so the next OnShow starts from an
            // empty list.
            GameObjectUtil.ClearAllChild(goLineRoot);
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
        }

        protected override void OnRefresh()
        {

        }

        protected override void _OnLateUpdate()
        {
            float deltaTime = Time.deltaTime;
            // Each portrait tracks its own player's death; the block below handles only the host's
            // window countdown.
            var ie = infos.GetEnumerator();
            while (ie.MoveNext())
            {
                var value = ie.Current.Value;
                value.Tick(deltaTime);
            }

            // 死亡倒计时
            if (isDead)
            {
                // Same floor-then-ceil countdown as the portraits, but using the configured total.
                int totalTime = Mathf.FloorToInt(CALTAVIA.Fight.StageManager.Instance.time - deadTime);
                int currentCountdown = Mathf.Max(0, Mathf.CeilToInt(totalDeadTime - totalTime));
                if (currentCountdown != countdown)
                {
                    countdown = currentCountdown;
                    lbCountdown.SetTextEx(countdown);
                }
                var player = PlayerManager.Instance.GetHostPlayer();
                if (player != null && !player.IsDead())
                {
                    OnHostPlayerAlive();
                }
            }
        }

        private void OpenChatPanel()
        {
            // Toggles the picker and runs the layout again so the rows are placed when it becomes
            // visible.
            goChat.SetActiveEx(!goChat.activeSelf);
            vLayout.Relayout();
        }

        private void OnHostPlayerDead(StageEvent e)
        {
            // The countdown object appears only with more than one player, but the timer runs
            // either way.
            if (PlayerManager.Instance.PlayerCount > 1)
            {
                goCountdown.SetActiveEx(true);
            }
            deadTime = StageManager.Instance.time;
            isDead = true;
        }

        private void OnHostPlayerAlive()
        {
            isDead = false;
            goCountdown.SetActiveEx(false);
            countdown = -1;
            // 主机玩家复活，相机切换
            Unique.Cameras.SmartCamera.Instance.FollowHostLeader(true);
        }

        private void OnClickEmotion(string emotion)
        {
            // Wraps the symbol's send string in the team-chat format before building the item.
            string emotionOut = UIChatTools.FormatTeamChatMessage(emotion, "2");
            BaseChatItemData item = BaseChatItemData.Create(
                                        ChatChannel.TEAM,
                                        emotionOut,
                                        BaseChatItemData.ChatContentType.Common0,
                                        null
                                  );

            if (item == null) return;

            // The checks run in order: channel allowed, chat energy, then legality. Any failure
            // returns with the picker left open.
            var channelSendable = Bean<ChatMan>.Instance.IsChannelSendable(item.chatChannel);
            if (!channelSendable)
            {
                var channelName = UIChatTools.GetChannelName(item.chatChannel);
                var msgNotSendable = Locale.L("ui_chat_cannot_send_message_in_this_channel", channelName);
                UIUtils.ShowSystemErrorMessage(msgNotSendable);
                return;
            }

			// 不可发送剩余时间不够时，显示点数不足
			if (UIChatTools.ShowShopIfNoChatEnergy(item.chatChannel, true))
				return;

            EChatCheckRes res = Bean<ChatMan>.Instance.CheckChatLegal(item.LocaledText, item.chatChannel, true);
            // Any nonzero result is a rejection and is shown as an error for the team channel.
            if (res != 0)
            {
                UIChatTools.ShowChatFailedError(res, ChatChannel.TEAM);
                return;
            }

            Bean<ChatMan>.Instance.SendPublicChat(item);
            goChat.SetActiveEx(false);
        }

        private void OnReceiveChatItem(BaseChatItemData item)
        {
            // 校验是否collect中的人的消息，如果有，则显示
            string message = UIChatTools.LogAndExtractTeamChatMessage(item.LocaledText);
            PlayerId playerId = item.playerId;
            if (infos.ContainsKey(playerId))
            {
                var info = infos[playerId];
                info.Talk(message);
            }
        }
    }
}
