/*
 * Shows a help window whose body joins every localized help line from the faction research
 * constants config. OnInit wires the close button, loads the config and blanks the body label.
 * Each refresh sets the localized title and rebuilds the body from the config. OnBeforeDestroy
 * drops the config reference, and the close button calls Finish.
 */
using System.Text;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityResearchHelp : Unity.GUIWindow
    {
        #region UI
        public UILabel titleHelp;
        public Collider btnClose;
        public UILabel labelHelpInfo;
        #endregion

        #region Logic
        private ConfFactionResearchConst researchConstConf;

        #region GUI Methods
        protected override void OnInit()
        {
            RegisterUIEvents();

            InitData();

            InitUI();
        }

        protected override void OnRefresh()
        {
            RefreshLocaleText();

            RefreshAll();
        }

        protected override void OnBeforeDestroy()
        {
            researchConstConf = null;
        }
        #endregion

        #region Data & UI
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitData()
        {
            researchConstConf = Config.Get<ConfFactionResearchConst>();
        }

        /// <summary>
        /// 初始化界面组件
        /// </summary>
        private void InitUI()
        {
            labelHelpInfo.text = "";
        }

        private const string LocaleResearchHelpTitle = "ui.faction.research.title.tech.help";

        /// <summary>
        /// 刷新本地化文字
        /// </summary>
        private void RefreshLocaleText()
        {
            titleHelp.text = Locale.L(LocaleResearchHelpTitle);
        }

        /// <summary>
        /// 刷新界面组件
        /// </summary>
        private void RefreshAll()
        {
            // A pooled builder can still hold text from its last user, so its length is reset to
            // zero before anything is appended.
            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;

            string[] helps = researchConstConf.helps;
            for (int i = 0, iMax = helps.Length; i < iMax; ++i)
            {
                sb.Append(Locale.L(helps[i]));
                sb.Append("\n");
            }
            // This drops the newline added after the last entry, so help lines "A" and "B" give
            // "A\nB". An empty help list leaves the builder empty.
            if (sb.Length > 1)
            {
                --sb.Length;
            }

            labelHelpInfo.text = sb.ToString();

            // ToString has already copied the text, so the builder can go back to the pool.
            ObjectPool<StringBuilder>.Dealloc(sb);
        }
        #endregion

        #region UI Event handlers
        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnClose, OnClickBtnClose);
        }

        private void OnClickBtnClose()
        {
            Finish(null, false);
        }
        #endregion
        #endregion
    }
}
