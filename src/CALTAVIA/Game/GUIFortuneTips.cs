using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The welfare tips that pop up once a day over the main town: one picture per open activity
    /// that has a tip, shown one after another from Cmd.index; past the last one the screen
    /// closes.
    /// </summary>
    public class GUIFortuneTips : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>The tip shown now.</summary>
            public int index;
            public ConfFortuneTipsConst.Tips[] tips;

            public Cmd() : base(CmdID.CmdFortuneTips) { }

            /// <summary>
            /// Every tip's picture is loaded before the screen shows, so paging through them needs
            /// no wait.
            /// </summary>
            public override void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops)
            {
                if (tips == null)
                    return;
                for (int i = 0; i < tips.Length; ++i)
                {
                    if (tips[i] != null && !string.IsNullOrEmpty(tips[i].texture))
                        ops.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(tips[i].texture));
                }
            }
        }

        public UITexture tipTexture;
        public Collider btnNext;
        public Collider btnClose;

        Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnNext, OnClickNext);
            UIEventUtils.OnClick(btnClose, OnClickClose);
        }

        protected override void OnRefresh()
        {
            var cmd = Command;
            if (cmd == null || cmd.tips == null || cmd.index < 0 || cmd.index >= cmd.tips.Length)
            {
                Finish();
                return;
            }

            var tip = cmd.tips[cmd.index];
            Texture texture = null;
            if (tip != null && !string.IsNullOrEmpty(tip.texture))
                texture = Singleton<ResourceManAsync>.Instance.GetLoadedAsset(tip.texture, tip.texture) as Texture;
            tipTexture.SetTextureEx(texture);
            // Each picture keeps its own height as configured; 0 leaves the widget's height.
            if (tip != null && tip.textureHeight > 0 && tipTexture != null)
                tipTexture.height = tip.textureHeight;
        }

        void OnClickNext()
        {
            var cmd = Command;
            if (cmd == null)
            {
                Finish();
                return;
            }
            cmd.index++;
            OnRefresh();
        }

        void OnClickClose()
        {
            Finish();
        }
    }
}
