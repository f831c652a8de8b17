/*
 * Keeps the game in the asset-download step until a DownloadAssets job reports finished, then
 * moves to GameCheckIntegrityState. The constructor creates the job, hands it to a SmallPackageFSM
 * and resets that FSM. Each tick advances the FSM, then reads the job's progress to fire one-off
 * loading tracking events. On exit both references are dropped, the download window is hidden and
 * all audio is stopped.
 */
using UnityEngine;
using Client;
using Unique;
using Metadata;
using Unique.FSM;
using Client.Character;
using System.Collections.Generic;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using System;

using UIManager = CALTAVIA.Unity.UIMan;
using Unique.Audio;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
    public class GameDownloadAssetsState : GameFSMState
	{
        private DownloadAssets _downloadAsset = null;
        private SmallPackageFSM _fsm;
        /// <summary>
        /// Names of the tracking events already sent, so each milestone is reported at most once
        /// for as long as this state object lives.
        /// </summary>
        private readonly HashSet<string> loadingEventRecord = new HashSet<string>(StringComparer.Ordinal);

        public GameDownloadAssetsState(Game content)
            : base(content, GameFSMStateType.DownloadAssets)
        {
            _downloadAsset = new DownloadAssets();
            _fsm = new SmallPackageFSM(_downloadAsset);
            _fsm.Reset();
        }

        protected override State _DoTick(float deltaTime)
        {
            _fsm.Tick(deltaTime);
            // The FSM is ticked first so that the finished check sees this frame's result.
            if (_downloadAsset.finished)
            {
                return new GameCheckIntegrityState(Content);
            }
            else
            {
                DoTick();
                return this;
            }
        }

        private void DoTick()
        {
            var fProgress = _downloadAsset.progress;
            if (Bean<SDKMan>.Instance != null && Bean<SDKMan>.Instance.IsKorea())
            {
                // Progress is a fraction, so 0.249 rounds to 25 and fires loading_25. The last
                // milestone accepts any value from 95 to 100, so it can fire before progress
                // reaches exactly 1.
                var nProgress = Mathf.RoundToInt(fProgress * 100f);
                if (nProgress == 25 && !loadingEventRecord.Contains("loading_25"))
                {
                    loadingEventRecord.Add("loading_25");
                    FFAdjustHelper.TrackEvent("loading_25");
                }
                else if (nProgress == 50 && !loadingEventRecord.Contains("loading_50"))
                {
                    loadingEventRecord.Add("loading_50");
                    FFAdjustHelper.TrackEvent("loading_50");
                }
                else if (nProgress == 75 && !loadingEventRecord.Contains("loading_75"))
                {
                    loadingEventRecord.Add("loading_75");
                    FFAdjustHelper.TrackEvent("loading_75");
                }
                else if (nProgress >= 95 && nProgress <= 100 && !loadingEventRecord.Contains("loading_100"))
                {
                    loadingEventRecord.Add("loading_100");
                    FFAdjustHelper.TrackEvent("loading_100");
                }
            }
        }

        protected override void _OnExit(Event e, State nextState)
        {
            _downloadAsset = null;
            _fsm = null;

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDownloadAssets, null, false);
            AudioEngine.StopAll();

            LogMan.Log("download assets finished");
        }
    }
}
