using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The main town's own contents: the role's top bar, the task bar with its progress bar, and
    /// the talk button for the nearby NPC. The menus and the floating names are separate windows.
    /// </summary>
    public class GUIMainTown : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdMainTownContents)
            {
            }

            /// <summary>
            /// Set when the network or battery state changed; the next refresh redraws the signal
            /// and battery icons and clears it.
            /// </summary>
            public bool deviceStatusChanged;

            public void DeviceStatusChanged()
            {
                deviceStatusChanged = true;
            }
        }

        /// <summary>
        /// The small public chat panel shown over the main town while the bottom menu is folded;
        /// it opens the town's full chat, whose close shows the small one again.
        /// </summary>
        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public override CmdID FullChatCmdID { get { return CmdID.CmdPublicChatMainTown; } }
            public override CmdID SimpleChatCmdID { get { return CmdID.CmdMainTownPublicChatSimple; } }
            public override System.Action FullChatCloseAction { get { return _FullChatCloseAction; } }
            private readonly System.Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.CmdPublicChatSimple(), null, true);

            public CmdPublicChatSimple() : base(CmdID.CmdMainTownPublicChatSimple)
            {
                WindowOffsetKey = GUIPublicChatSimple.OffsetKey.MainTown;
            }
        }

        public GUIMainTownTopInfo topInfo;
        public GUIMainTownTaskInfo taskInfo;
        public GUIMainTownNPCTalk npcTalk;
        /// <summary>
        /// Where a task item icon starts its flight to the task bar.
        /// </summary>
        public UIWidget progressBar;
        /// <summary>
        /// How far the talk button moves left while another panel covers its place.
        /// </summary>
        public float npcTalkLeftShift;

        private Vector3 npcTalkOriginPos;
        private float secondsTimer;

        protected override void OnInit()
        {
            base.OnInit();
            if (topInfo != null) topInfo.OnInit();
            if (npcTalk != null) npcTalkOriginPos = npcTalk.CacheTransform.localPosition;
        }

        protected override void OnShow()
        {
            base.OnShow();
            if (taskInfo != null)
            {
                taskInfo.OnShow();
                Bean<TaskMan>.Instance.OnTasksChanged += taskInfo.OnTasksChanged;
            }
            if (npcTalk != null)
            {
                npcTalk.OnShow();
                Singleton<DialogueMan>.Instance.OnNearbyNPCChange += npcTalk.OnNearbyNPCChange;
            }
            if (topInfo != null)
            {
                topInfo.OnRefresh();
                Bean<RoleMan>.Instance.OnRoleStatusChange += topInfo.OnRefresh;
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            if (taskInfo != null)
            {
                Bean<TaskMan>.Instance.OnTasksChanged -= taskInfo.OnTasksChanged;
                taskInfo.OnHide();
            }
            if (npcTalk != null) Singleton<DialogueMan>.Instance.OnNearbyNPCChange -= npcTalk.OnNearbyNPCChange;
            if (topInfo != null) Bean<RoleMan>.Instance.OnRoleStatusChange -= topInfo.OnRefresh;
        }

        /// <summary>
        /// The clock, stamina and spirit on the top bar move once a second.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            secondsTimer += Time.deltaTime;
            if (secondsTimer < 1f) return;
            secondsTimer = 0f;
            if (topInfo != null) topInfo.RefreshBySeconds();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.deviceStatusChanged)
            {
                cmd.deviceStatusChanged = false;
                if (topInfo != null) topInfo.RefreshSignalAndBattery();
                return;
            }
            if (topInfo != null) topInfo.OnRefresh();
            if (npcTalk != null) npcTalk.OnNearbyNPCChange();
        }

        /// <summary>
        /// World position of the progress bar; false while the bar is missing or hidden.
        /// </summary>
        public bool GetProgressBarPos(out Vector3 pos)
        {
            if (progressBar != null && progressBar.gameObject.activeInHierarchy)
            {
                pos = progressBar.cachedTransform.position;
                return true;
            }
            pos = Vector3.zero;
            return false;
        }

        /// <summary>
        /// World position of the task bar entry of the given task; false when the bar is missing or
        /// folded.
        /// </summary>
        public bool GetTaskInfoItemPos(int taskId, out Vector3 pos)
        {
            if (taskInfo != null) return taskInfo.GetTaskInfoItemPos(taskId, out pos);
            pos = Vector3.zero;
            return false;
        }

        /// <summary>
        /// Moves the NPC talk button to the left while a panel (the item recommendation) covers its
        /// place, and back when it closes.
        /// </summary>
        public void SetNpkTalkButtonLeft(bool left)
        {
            if (npcTalk == null) return;
            npcTalk.CacheTransform.localPosition = left ? npcTalkOriginPos + Vector3.left * npcTalkLeftShift : npcTalkOriginPos;
        }
    }
}
