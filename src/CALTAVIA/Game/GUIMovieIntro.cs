/*
 * Plays a timed intro page. The page chosen by the Cmd is shown, its text lines fade in one after
 * another, the page stays up for a while, then it fades out and the window closes itself. Reset
 * loads the per-page timings from config on show. _OnLateUpdate then drives a small per-frame
 * state machine through the line, hold and fade-out phases using the fields below. Music starts on
 * show and stops on hide only when the Cmd asks for it, and a skip button closes the window at
 * once.
 */
using UnityEngine;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;
using Unique.Audio;

namespace CALTAVIA.Game
{
    public class GUIMovieIntro : GUIWindow
    {
        new public class Cmd : CmdBase
        {
            public int pageID;
            public string sound;
            public bool stopBGMWhenClose;
            public Cmd(
            int pageID,
            string bgm,
            bool stopAudioWhenClose)
            : base(CmdID.CmdIntroPage)
            {
                this.pageID = pageID;
                this.sound = bgm;
                this.stopBGMWhenClose = stopAudioWhenClose;
            }
        }
        private const string skipBtnDescStr = "ui.skip.btn.desc";
        private Cmd Command { get { return GetCmd<Cmd>(); } }
        public Collider skipBtn;
        public UILabel skipBtnDesc;
        public GUIMovieIntroPage[] pages;

        protected override void OnInit()
        {
            base.OnInit();
            // Every configured line is localized into its label once. The page and line arrays on
            // the prefab must be at least as long as the config's, or the indexing below fails.
            ConfMovieIntroConst cmovieintroconst = Config.movieintroconst;
            for (int pageIndex = 0; pageIndex < cmovieintroconst.pages.Length; ++pageIndex)
            {
                for (int lineIndex = 0; lineIndex < cmovieintroconst.pages[pageIndex].lines.Length; ++lineIndex)
                {
                    pages[pageIndex].lines[lineIndex].SetTextEx(Locale.L(cmovieintroconst.pages[pageIndex].lines[lineIndex]));
                }
            }
            skipBtnDesc.SetTextEx(Locale.L(skipBtnDescStr));
            UIEventUtils.OnClick(skipBtn, delegate () { Finish(null, false); });
        }

        protected override void OnShow()
        {
            AudioEngine.PlayBGM(Command.sound);
            Reset();
            // Every page and line is hidden, so only the chosen page shows, and its lines appear
            // only as the update loop activates them.
            for (int i = 0; i < pages.Length; ++i)
            {
                pages[i].SetActiveEx(false);
                for (int j = 0; j < pages[i].lines.Length; ++j)
                {
                    pages[i].lines[j].SetActiveEx(false);
                }
            }
            pages[Command.pageID].SetActiveEx(true);
            SmartCamera.Instance.Visible = false; // hide cameras when show intro window
        }

        /// <summary>
        /// These are defaults only; Reset overwrites both from the page's config.
        /// </summary>
        private float pageFadeOutTime = 1.5f;
        private float linesStayOnPageTime = 2f;

        private void Reset()
        {
            lines = pages[Command.pageID].lines;
            curLineIndex = 0;
            lineFadeInTime = Config.movieintroconst.pages[Command.pageID].lineFadeInTime;
            linesStayOnPageTime = Config.movieintroconst.pages[Command.pageID].linesStayOnPageTime;
            pageFadeOutTime = Config.movieintroconst.pages[Command.pageID].pageFadeOutTime;
            // Starting the line timer at the full fade-in time makes the first line appear on the
            // next update instead of after one delay.
            lineShownTime = lineFadeInTime;
            pageFadingOutTime = 0f;
            pageShowStart = false;
            pageFadeOutStart = false;
        }

        protected override void OnHide()
        {
            if (Command.stopBGMWhenClose)
            {
                AudioEngine.StopBGM();
            }
        }

        private void FadeOutPage()
        {
            FadeAnimation animOut = FadeAnimation.FadeOut(
                pages[Command.pageID].gameObject,
                pageFadeOutTime,
                0f,
                Curve.Linear);
            Bean<UIMan>.Instance.animationMan.AddAnim(animOut);
        }

        float lineFadeInTime = 0f;
        float lineShownTime = 0;
        float pageAllShownTime = 0f;
        float pageFadingOutTime = 0f;
        private UILabel[] lines = null;
        bool pageShowStart = false;
        bool pageFadeOutStart = false;
        private int curLineIndex = 0;

        /// <summary>
        /// Example with three lines, a 1 s fade-in, a 2 s hold and a 1.5 s fade-out. The lines
        /// start at about 0, 1 and 2 s. The page counts as fully shown at about 3 s, the fade-out
        /// starts at about 5 s, and the window finishes at about 6.5 s.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            FadeAnimation animIn;

            if (lineShownTime >= lineFadeInTime && curLineIndex < lines.Length)
            {
                lines[curLineIndex].SetActiveEx(true);
                animIn = FadeAnimation.FadeIn(
                    lines[curLineIndex].gameObject,
                    lineFadeInTime,
                    0f,
                    Curve.Linear);
                Bean<UIMan>.Instance.animationMan.AddAnim(animIn);
                lineShownTime = 0f;
                curLineIndex++;
            }

            // The hold phase starts once the last line has had its own fade-in time. Bumping
            // curLineIndex past the length stops both this branch and the line branch from running
            // again.
            if (curLineIndex == lines.Length)
            {
                if (lineShownTime >= lineFadeInTime)
                {
                    pageAllShownTime = 0f;
                    pageShowStart = true;
                    curLineIndex++;
                }
            }

            if (pageShowStart)
            {
                pageAllShownTime += Time.deltaTime;
                if (pageAllShownTime > linesStayOnPageTime)
                {
                    FadeOutPage();
                    pageFadeOutStart = true;
                    pageFadingOutTime = 0f;
                    pageShowStart = false;
                }
            }

            // The window closes only after the page's fade-out time has passed, so the fade
            // animation is not cut short.
            if (pageFadeOutStart)
            {
                pageFadingOutTime += Time.deltaTime;
                if (pageFadingOutTime > pageFadeOutTime)
                {
                    pageFadeOutStart = false;
                    Finish(null, false);
                }
            }

            lineShownTime += Time.deltaTime;
        }
    }

}
