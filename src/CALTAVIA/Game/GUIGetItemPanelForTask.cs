/*
 * Shows task rewards as a column of pooled item rows that scrolls upward inside root, then closes
 * the window. OnRefresh only starts the state machine when the command holds rewards. Update then
 * moves through ShowStep each frame: it clears old rows and resets root, waits a short delay,
 * builds one row per reward and lays the rows out downward. It then starts a position tween on
 * root and, while that runs, shows or hides each row by its position. When the tween finishes, it
 * waits one more second and calls Finish.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    /// <summary>
    /// 获得道具的飘字奖励窗口；专用于任务系统奖励的显示
    /// </summary>
    public class GUIGetItemPanelForTask : GUIWindow {
        public UIWidget root; //用以定位指定的道具显示区域范围
        public GameObject goGetItem;
        private GameObjectPool getItemPool;
        private List<GUIGetItemForTask> _activeItems = new List<GUIGetItemForTask>();
        private List<float> itemOffsets = new List<float>();
        private List<float> itemHeights = new List<float>();
        /// <summary>
        /// Tween target for root; only its y is recomputed on each run.
        /// </summary>
        private Vector3 targetPos = new Vector3(0, -80, 0);
        /// <summary>
        /// Guards Start so the pool is built only once.
        /// </summary>
        private bool started = false;
        private ShowStep curStep = ShowStep.NOT_WORK;
        private TweenPosition tween;
        private float timePassed = 0f;
        private static float smallWaitTime = 0.01f;
        private static float vanishWaitTime = 1f;
        /// <summary>
        /// Where root starts on each run, below the area where rows show up.
        /// </summary>
        private static Vector3 resetPos = new Vector3(0, -80, 0);
        /// <summary>
        /// Sum of the row heights as a negative number, i.e. how far below root's origin the last
        /// row ends; set by RefreshItemsLayout and read when the tween starts.
        /// </summary>
        private float totalVerticalOffset = 0f;

        private Cmd Command { get { return GetCmd<Cmd>(); } }

        protected void Start() {
            if (started)
                return;
            started = true;
            if (goGetItem != null)
                getItemPool = new GameObjectPool(goGetItem);
            // 作为Pool对象隐藏
            goGetItem.SetActiveEx(false);
        }

        protected override void OnShow() {
            base.OnShow();
            tween = null;
            curStep = ShowStep.NOT_WORK;
        }

        protected override void OnHide() {
            // 动画和移动还是要还原
            tween = null;
            if (tween != null) {
                Destroy(GetComponent<TweenPosition>());
                tween = null;
            }
            _ClearItemParts();
            curStep = ShowStep.NOT_WORK;
        }

        protected override void OnRefresh() {
            base.OnRefresh();
            if (root != null && Command != null && Command.bonusDatas != null && Command.bonusDatas.Count != 0) {
                timePassed = 0f; // 计时器复位
                curStep = ShowStep.RESET_ALL; // 开始复位
            }
        }

        public void Update() {
// get item ui tick
            if (curStep == ShowStep.WAIT_FOR_TWEEN_OVER) {
                RefreshItemsActive();
            }

            switch (curStep) {
                case ShowStep.RESET_ALL: {
                    tween = null;
                    // Rows left over from an earlier run go back to the pool before the new ones
                    // are built.
                    _ClearItemParts();
                    root.transform.localPosition = resetPos;
                    curStep = ShowStep.WAIT_FOR_TWEEN_START;
                    timePassed = 0f;
                    break;
                }

                case ShowStep.WAIT_FOR_TWEEN_START: {
                    timePassed += Time.deltaTime;
                    if (timePassed >= smallWaitTime) {
                        int cnt = Command.bonusDatas.Count;
                        for (int i = 0; i < cnt; ++i)
                            AddGetItemPart(Command.bonusDatas[i]);
                        // Emptying the command's list means a later refresh with no new rewards
                        // does not restart the run, because OnRefresh checks for a non-empty list.
                        Command.bonusDatas.Clear();
                        RefreshItemsLayout();
                        curStep = ShowStep.TWEEN_START;
                        timePassed = 0f;
                    }
                    break;
                }

                case ShowStep.TWEEN_START: {
                    timePassed += Time.deltaTime;
                    if (timePassed >= smallWaitTime) {
                        if (tween == null) {
                            // 当奖励道具数量太多的时候，导致UI显示飘出屏幕，便需要调整偏移，所以需要重新计算，保证飘出屏幕之前的那一帧消失
                            targetPos.y = -70 - totalVerticalOffset;
                            // Distance and duration both grow with the column. For two rows 20
                            // high, totalVerticalOffset is -40, so root moves from -80 to y = -30
                            // in 0.5 + 0.2 = 0.7 seconds. With no rows it stops at -70 after 0.5
                            // seconds.
                            float tweenTime = 0.5f - 0.1f * (totalVerticalOffset / 20f);
                            tween = TweenPosition.Begin(root.gameObject, tweenTime, targetPos);
                            // The finish callback moves the machine to TWEEN_OVER;
                            // WAIT_FOR_TWEEN_OVER has no case in the switch and only waits for
                            // this.
                            tween.AddOnFinished(OnTweenPositionFinished);
                        }
                        curStep = ShowStep.WAIT_FOR_TWEEN_OVER;
                        timePassed = 0f;
                    }
                    break;
                }

                case ShowStep.TWEEN_OVER: {
                    timePassed += Time.deltaTime;
                    if (timePassed >= vanishWaitTime) {
                        curStep = ShowStep.NOT_WORK;
                        timePassed = 0f;
                        Finish();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A row's top sits at root y plus its offset, and its bottom one height lower. A shown row
        /// that is alive is hidden once its top passes 79. A hidden row that is not yet alive is
        /// marked alive and shown once its bottom passes -79. Alive is never cleared here, so each
        /// row appears at most once and vanishes at most once per run.
        /// </summary>
        private void RefreshItemsActive() {
            float rootY = root.transform.localPosition.y;
            var it = _activeItems.GetEnumerator();
            int index = -1;
            while (it.MoveNext()) {
                ++index;
                if (it.Current.gameObject.activeSelf == true) {
                    if (it.Current.IsAlive() && (rootY + itemOffsets[index]) > 79) { // change to 79, so when the only one item will no clip if the physical screen is not 16:10
                        it.Current.SetActiveEx(false);
                    }
                } else {
                    if (!it.Current.IsAlive() && (rootY + itemOffsets[index] - itemHeights[index]) > -79) { // change to 79, so when the only one item will no clip if the physical screen is not 16:10
                        it.Current.SetAlive(true);
                        it.Current.SetActiveEx(true);
                    }
                }
            }
        }

        private void OnTweenPositionFinished() {
            curStep = ShowStep.TWEEN_OVER;
        }

        /// <summary>
        /// Returns every row to the pool and empties the offset and height lists with it, keeping
        /// their indices lined up with _activeItems for the next run.
        /// </summary>
        private void _ClearItemParts() {
            var it = _activeItems.GetEnumerator();
            while (it.MoveNext())
                getItemPool.Dealloc(it.Current.gameObject);
            _activeItems.Clear();
            itemOffsets.Clear();
            itemHeights.Clear();
        }

        /// <summary>
        /// Rows are only built while root is set, because they are parented under it.
        /// </summary>
        private void AddGetItemPart(ConfBonus bonus) {
            if (root == null)
                return;
            GameObject part = getItemPool.Alloc();
            if (part != null) {
                GUIGetItemForTask partScript = part.GetComponentEx<GUIGetItemForTask>(ErrorBehaviour.LogError);
                if (partScript != null) {
                    partScript.SetDate(bonus);
                    _activeItems.Add(partScript);
                    OUTools.AddChild(root.gameObject, part);
                    part.SetActiveEx(true);
                }
            }
        }

        /// <summary>
        /// Stacks rows downward: with heights 30, 20 and 25, the offsets are 0, -30 and -50, and
        /// totalVerticalOffset ends at -75. Each row starts not alive with its layout hidden, so
        /// RefreshItemsActive decides when it shows.
        /// </summary>
        private void RefreshItemsLayout() {
            totalVerticalOffset = 0f;
            int direction = -1;
            float itemHeight = 0f;
            int cnt = _activeItems.Count;
            for (int i = 0; i < cnt; i++) {
                FixedWidthUILabelLayout scc = _activeItems[i].layout;
                if (scc == null)
                    continue;
                scc.SetVerticalOffset(totalVerticalOffset);
                itemOffsets.Add(totalVerticalOffset);	// 把起始坐标先存起来
                itemHeight = scc.GetHeight();
                itemHeights.Add(itemHeight);	// 把占用高度先存起来
                totalVerticalOffset += direction * itemHeight;
                _activeItems[i].SetAlive(false);
                scc.SetActiveEx(false);
            }
        }

        public class Cmd : CmdBase {
            public List<ConfBonus> bonusDatas;

            public Cmd()
                : base(CmdID.CmdDialogGetItem) {
            }

            public void SetDatas(List<ConfBonus> _bonusDatas) {
                bonusDatas = _bonusDatas;
            }     
        }

        /// <summary>
        /// NOT_WORK is idle; WAIT_FOR_TWEEN_OVER is left only through the tween's finish callback.
        /// </summary>
        private enum ShowStep {
            NOT_WORK = 0,
            RESET_ALL,
            WAIT_FOR_TWEEN_START,
            TWEEN_START,
            WAIT_FOR_TWEEN_OVER,
            TWEEN_OVER
        }
    }
}
