/*
 * Shows the assist resonance. OnRefresh runs the command's action, or a new CmdActionOpen when
 * none is given. Refresh fills the hero icons from HeroMan's assist cache, shows the sum of assist
 * levels against the next level's need, and shows the current and next attributes.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Assist resonance: the assisting heroes with their levels, the sum of those levels, and the
    /// attributes of the current resonance level against those of the next.
    /// </summary>
    public class GUIHeroAssistResonance : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroAssistResonance> action;

            public Cmd() : base(CmdID.CmdHeroAssistResonance)
            {
            }
        }

        public class CmdActionOpen : ICmdAction<GUIHeroAssistResonance>
        {
            public void OnRefresh(GUIHeroAssistResonance win)
            {
                win.Refresh();
            }
        }

        public UIIconAssistResonance[] heroIcons;
        public UILabel levelSum;
        public GUIAssistResonanceAttr currentAttr;
        public GUIAssistResonanceAttr nextAttr;
        public Collider btnClose;

        protected override void OnInit()
        {
            base.OnInit();
            // The close button is optional; without it, no click handler is registered.
            if (btnClose != null) btnClose.OnClick(OnClickLockBack);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            (cmd != null && cmd.action != null ? cmd.action : new CmdActionOpen()).OnRefresh(this);
        }

        void Refresh()
        {
            var heroMan = Bean<HeroMan>.Instance;
            var assists = heroMan.GetAssistsCache();
            for (int i = 0; i < heroIcons.Length; i++)
            {
                // Icons beyond the cached assists are set to no hero, as are all icons when the
                // cache is null.
                heroIcons[i].SetHero(assists != null && i < assists.Count ? assists[i] : null);
            }

            int sum = heroMan.GetAssistHeroLevelSum();
            int level = heroMan.GetCurrentAssistResonanceLevel();
            var current = ConfHeroAssistResonance.Get(level);
            var next = ConfHeroAssistResonance.Get(level + 1);
            // A dummy next entry means there is no further level, so only the sum is shown and the
            // next panel is hidden. Otherwise, with a sum of 120 and a need of 150, the label
            // reads "120/150".
            levelSum.SetTextEx(next.IsDummy ? sum.ToString() : string.Format("{0}/{1}", sum, next.NeedValue));

            // The current entry comes from the same Get and is shown without a dummy check,
            // including at level 0.
            ShowAttrs(currentAttr, current);
            nextAttr.SetActiveEx(!next.IsDummy);
            if (!next.IsDummy)
            {
                ShowAttrs(nextAttr, next);
            }
        }

        /// <summary>
        /// The first line holds the level, the second one attribute per line.
        /// </summary>
        static void ShowAttrs(GUIAssistResonanceAttr view, ConfHeroAssistResonance conf)
        {
            view.SetLabel1Text(Locale.L("ui.fly.hero.assist.resonace.actived", conf.Level));
            var builder = new StringBuilder();
            foreach (var attr in conf.Attrs)
            {
                // A newline goes before every attribute but the first, so there is no trailing
                // blank line. An entry with no attributes leaves the second label empty.
                if (builder.Length > 0) builder.Append('\n');
                builder.Append(Locale.L("ui.fly.resonace.attr", attr.AttrSetName, attr.AttrSetValue));
            }
            view.SetLabel2Text(builder.ToString());
        }
    }
}
