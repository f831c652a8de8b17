/*
 * Popup that shows one captain: name, portrait, grade frame and effect, shown level, the attribute
 * bonuses the captain gives now, and those the next grade or level adds. All content comes from
 * the DataCaptain in the command and is drawn once per show. The close button finishes the window.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainAttributeAdd : GUIWindow
    {
        /// <summary>
        /// The captain must be set before the window is shown, because RefreshContent reads it
        /// directly.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdCaptainAttributeAdd)
            {

            }
            public DataCaptain captain;
        }

        public Collider btnClose;

        /// <summary>
        /// 指挥官昵称label
        /// </summary>
        public UILabel nameLabel;
        /// <summary>
        /// 当前副本属性title
        /// </summary>
        public UILabel nowTitleLabel;

        /// <summary>
        /// 指挥官头像
        /// </summary>
        public UIUnifiedIcon icon;

        /// <summary>
        /// 指挥官头像外框
        /// </summary>
        public UISprite frameSprite;
        
        /// <summary>
        /// 指挥官等级
        /// </summary>
        public UILabel captainLevel;

        /// <summary>
        /// 当前指挥官属性label
        /// </summary>
        public UILabel[] nowAttrsLabels;

        /// <summary>
        /// 升级或突破获得新属性title
        /// </summary>
        public UILabel nextTitleLabel;

        /// <summary>
        /// 升级或突破获得新属性
        /// </summary>
        public UILabel[] nextAttrsLabels;

        /// <summary>
        /// 不同色级指挥官头像外框特效
        /// </summary>
        public GameObject[] frameEffects;

        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnClickCloseButton);
        }

        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();

            RefreshContent();
        }

        void RefreshContent()
        {
            nameLabel.SetTextEx(Command.captain.HeroNameWithColor);
            nowTitleLabel.SetTextEx("");

            // An owned hero is drawn from its own data, otherwise from the hero config; the
            // portrait is darkened while the captain is unobtained.
            if (icon != null)
            {
                DataHero hero = Command.captain.Hero;
                if (hero != null)
                    icon.Show(hero);
                else
                    icon.Show(Command.captain.HeroConf);
                icon.SetDarkenEx(Command.captain.CaptainStatus == CaptainStatus.CAPTAIN_UNOBTAINED);
            }
            frameSprite.SetSpriteEx(CaptainTool.CaptainGradeIcon(Command.captain.grade));
            // Effect indices are 1-based: an index of 2 turns on frameEffects[1] and turns off all
            // others, and 0 turns every effect off.
            if (frameEffects != null)
            {
                int index = CaptainTool.CaptainGradeEffectIndex(Command.captain.grade);
                for (int i = 0, icount = frameEffects.Length; i < icount; ++i)
                {
                    frameEffects[i].SetActiveEx(i == index - 1);
                }
            }
            
            captainLevel.SetTextEx(StringConstants.Level + CaptainTool.GetCaptainShowLevel(Command.captain));

            // Each label gets the string at its position, and labels beyond the string count are
            // blanked; strings beyond the label count are not shown. The TempList is released when
            // the using block ends.
            if (nowAttrsLabels != null && nowAttrsLabels.Length > 0)
            {
                using (TempList<string> attrs = CaptainTool.FormatCaptianAttrsAddedNow(Command.captain, false))
                {
                    int count = attrs.Count;
                    for (int i = 0, icount = nowAttrsLabels.Length; i < icount; ++i)
                    {
                        if (i < count)
                        {
                            nowAttrsLabels[i].SetTextEx(attrs[i]);
                        }
                        else
                        {
                            nowAttrsLabels[i].SetTextEx("");
                        }
                    }
                }
            }

            // Filled the same way, but only with what the next grade or level would add.
            if (nextAttrsLabels != null && nextAttrsLabels.Length > 0)
            {
                using (TempList<string> attrs = CaptainTool.FormatCaptainAttrsAddedOnlyForNextGradeOrLevel(Command.captain))
                {
                    int count = attrs.Count;
                    for (int i = 0, icount = nextAttrsLabels.Length; i < icount; ++i)
                    {
                        if (i < count)
                        {
                            nextAttrsLabels[i].SetTextEx(attrs[i]);
                        }
                        else
                        {
                            nextAttrsLabels[i].SetTextEx("");
                        }
                    }
                }
            }
        }

        private void OnClickCloseButton()
        {
            Finish();
        }
    }
}
