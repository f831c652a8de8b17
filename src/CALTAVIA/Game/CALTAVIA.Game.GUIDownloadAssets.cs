/*
 * Shows a download progress window: OnRefresh copies the message and a 0 to 1 progress fraction
 * from the window's Cmd into a text label, a percent label and an optional bar. While the window
 * is shown, a config switch chooses the background. One option is a list of preview textures that
 * scrolls one step each time the counter fills. The other plays a chain of named videos in turn.
 * Localized tip messages are loaded once, and the same counter tick that scrolls the pictures also
 * rotates them.
 */
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDownloadAssets : GUIWindow
    {
        public class PreviewData
        {
            public Texture2D tex;
        }

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdDownloadAssets)
            {
            }

            public string message;
            public float process;

        }

        public UILabel process;
        public UIProgressBar processBar;
        public UILabel info;
        public UILabel scrollMsgLabel;
        public UIListView list;
        public Texture2D[] textures;

        public UITransformStatus pictureOrMovie;
        public MediaPlayer movie;

        /// <summary>
        /// Update feeds frame delta times into this counter, and each time Increase reports it
        /// full, the view advances one step and the counter is reset.
        /// </summary>
        private readonly Counter counter = new Counter(5);
        private int scrollIndex;

        private string[] scrollMsg;
        private int scrollMsgIndex;
        private void Update()
        {
            if (!counter.Increase(Time.deltaTime))
                return;
            counter.Reset();

            if (!AppConfig.functionswitchconst.small_pkg_use_movie)
            {
                // scrollIndex only grows, and the modulo maps it onto a texture, so with 3
                // textures the ticks show 1, 2, 0, 1 and so on; index 0 is what the list shows
                // first.
                int newIndex = ++scrollIndex;
                int index = newIndex % textures.Length;
                list.ScrollTo(index);
            }

            if (scrollMsg != null && scrollMsg.Length > 0)
            {
                // The pre-increment skips index 0, which PrepareScrollMsg already put on the
                // label, so rotation starts at the second message.
                scrollMsgLabel.SetTextEx(scrollMsg[++scrollMsgIndex % scrollMsg.Length]);
            }
        }

        private void PrepareScrollMsg()
        {
            // Messages are built only on the first show, and later shows reuse the array and the
            // rotation position.
            if (scrollMsg != null)
                return;

            using (TempList<string> temp = TempList<string>.Alloc())
            {
                // Keys run from download.assets.msg.01 to download.assets.msg.50, and missing keys
                // are skipped, so gaps in the numbering are allowed while the order is kept.
                for (int i = 1; i <= 50; i++)
                {
                    string key = string.Format("download.assets.msg.{0:D2}", i);
                    if (Locale.Has(key))
                        temp.Add(Locale.L(key));
                }
                scrollMsg = temp.ToArray();
                if (scrollMsg != null && scrollMsg.Length > 0)
                    scrollMsgLabel.SetTextEx(scrollMsg[0]);
            }
        }

        
        protected override void OnShow()
        {
            if (AppConfig.functionswitchconst.small_pkg_use_movie)
            {
                if (pictureOrMovie != null)
                    pictureOrMovie.SetStatus("video");

                // movieNames must be set before PlayMovie, which returns without playing when the
                // array is null or empty.
                movieNames = AppConfig.functionswitchconst.small_pkg_use_movie_names;
                PlayMovie();
            }
            else
            {
                if (pictureOrMovie != null)
                    pictureOrMovie.SetStatus("picture");

                // Each texture is wrapped in PreviewData because GUIDownloadAssetsPreviewItem
                // accepts only that type as item data.
                PreviewData[] datas = new PreviewData[textures.Length];
                for (int i = 0; i < datas.Length; i++)
                    datas[i] = new PreviewData { tex = textures[i] };

                UILayoutViewDataProvider dp = new UILayoutViewDataProvider(UILayoutViewOption.Selectable);
                dp.Set(datas);
                list.SetData(dp);
            }

            PrepareScrollMsg();
        }

        /// <summary>
        /// Starting at -1 makes the first PlayMovie pick index 0.
        /// </summary>
        private int movieIndex = -1;
        private string[] movieNames;
        private void PlayMovie()
        {
            if (movieNames == null || movieNames.Length == 0 || movie == null)
                return;

            // The index wraps around the list, so with 3 names the videos play in the order 0, 1,
            // 2, 0.
            movieIndex = movieIndex + 1;
            movieIndex = movieIndex % movieNames.Length;
            string name = movieNames[movieIndex];
            string path = AppConfig.path.GetVideoFile(name);
            LogMan.Info("PlayMovie {0}",path);
            // With an empty path nothing is loaded and no finish callback comes, so the chain of
            // videos stops here even though the index has already advanced.
            if (string.IsNullOrEmpty(path))
                return;
            movie.LoadAndPlay(path,
                result =>
                {
                    // A finished video starts the next one, which keeps the videos cycling; at
                    // StartPlay the volume is set to 1 or 0 from the music setting.
                    if (result == MediaPlayerResult.PlayFinishedAll)
                    {
                        PlayMovie();
                    }
                    if (result == MediaPlayerResult.StartPlay)
                    {
                        movie.SetVolume(Bean<SettingsMan>.Instance.MusicEnabled ? 1 : 0);
                    }
                });
            // Looping is off so that each clip ends and reports PlayFinishedAll, which is what
            // advances the chain.
            movie.SetLoop(false);

        }


        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            info.SetTextEx(cmd.message);
            // For example, a process value of 0.456 becomes 45.6, which rounds to 46 and is shown
            // as "46%".
            process.SetTextEx(Mathf.RoundToInt(cmd.process*100) + "%");
            if (processBar != null)
                processBar.value = cmd.process;
        }
    }

}
