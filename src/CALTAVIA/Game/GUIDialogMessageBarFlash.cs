/*
 * Flashes short message bars taken from a pool. GUIDialogMessageBarFlash builds a GameObjectPool
 * from barPrefab in OnInit. Each refresh with a not-yet-shown Cmd takes a bar from the pool,
 * parents it under the window and calls Setup, which sets the text and plays the tween. When the
 * tweener finishes, the bar's Suicide hands it back through host.Recycle. The Shown flag makes
 * each Cmd produce at most one bar, however often it is refreshed.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class BarFlashInstance : GUIView
    {
        [SerializeField] private UILabel labelMessage;
        [SerializeField] private UITweener tweener;

        [SerializeField] private UIPlayTween playTween;

        /// <summary>
        /// Set by Setup; Suicide depends on it, so a bar must be set up before its tween finishes.
        /// </summary>
        private GUIDialogMessageBarFlash host;

        void Start()
        {
            if (tweener != null)
            {
                // The tween's finish event is what returns the bar to the pool; a bar without a
                // tweener is never recycled this way.
                tweener.onFinished.Add(new EventDelegate(Suicide));
            }
        }

        public void Setup(GUIDialogMessageBarFlash host, string message)
        {
            this.host = host;
            labelMessage.SetTextEx(message);

            // Plays the tween forward from the start each time a pooled bar is reused.
            if (playTween != null) playTween.Play(true);
        }

        void Suicide()
        {
            host.Recycle(this);
        }
    }

    /// <summary>
    /// 频道提示。
    /// </summary>
    public class GUIDialogMessageBarFlash : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdDialogMessageBarFlash)
            {
            }

            /// <summary>
            /// 是否已经显示过。
            /// </summary>
            public bool Shown { get; set; }

            /// <summary>
            /// 消息。
            /// </summary>
            public string Message { get; set; }
        }

        [SerializeField] private GameObject barPrefab;

        private GameObjectPool instancePool;

        protected override void OnInit()
        {
            base.OnInit();

            if (barPrefab != null)
            {
                // Without a prefab there is no pool, and OnRefresh returns before doing anything.
                instancePool = new GameObjectPool(barPrefab);
            }

            // Keeps the template itself hidden; only pooled copies are shown.
            barPrefab.SetActiveEx(false);
        }

        protected override void OnRefresh()
        {
            base.OnShow();

            if (instancePool == null) return;

            var cmd = GetCmd<Cmd>();
            if (cmd == null) return;

            // The flag is set before allocation, so a Cmd is marked shown even if no bar could be
            // produced.
            if (cmd.Shown) return;
            cmd.Shown = true;

            var obj = instancePool.Alloc();
            if (obj == null) return;

            // Passing false keeps the prefab's local position, rotation and scale under the window
            // instead of its world placement.
            obj.transform.SetParent(CacheTransform, false);

            var instance = obj.GetComponent<BarFlashInstance>();
            // An object without BarFlashInstance could never recycle itself, so it is destroyed
            // rather than used.
            if (instance == null)
            {
                GameObjectUtil.Destroy(obj);
                return;
            }

            instance.Setup(this, cmd.Message);
        }

        public void Recycle(BarFlashInstance instance)
        {
            if (instance == null) return;
            // Needs the pool built in OnInit; the bars calling this come from that same pool.
            instancePool.Dealloc(instance.gameObject);
        }
    }
}
