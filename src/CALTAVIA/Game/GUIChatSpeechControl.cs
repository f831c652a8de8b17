/*
 * Wraps a hold-to-talk button. InitUI attaches a SpeechInputControl listener to the button and
 * stores the caller's start, finish and cancel callbacks, and the private handlers forward to them
 * when they are set. Each frame during a recording, Update shows either the talking indicator or
 * the cancel panel, depending on whether the recording is being cancelled. InitUI has to run
 * before Update or the other public methods, because they use the cached control without a null
 * check.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIChatSpeechControl : GUIView
    {
        public Collider speechButton;

        public GameObject isTalkShow;
        public GameObject cancelPanel;

        SpeechInputControl cachedInputControl;

        Action startAction;
        Action cancelAction;
        Action<int> finishAction;

        public void InitUI(Action startEvent, Action<int> finishEvent, Action cancelEvent)
        {
            cachedInputControl = SpeechInputControl.AddListener(speechButton.gameObject, OnStartSpeech, OnFinishSpeech, OnCancelSpeech);

            startAction = startEvent;
            finishAction = finishEvent;
            cancelAction = cancelEvent;
        }

        void Update()
        {
            SpeechInputControl control = cachedInputControl;
            if (!control.IsRecording)
                return;

            bool isCancelling = control.IsCancelling;
            this.isTalkShow.SetActiveEx(!isCancelling);
            this.cancelPanel.SetActiveEx(isCancelling);
        }

        /// <summary>
        /// Turns recording on or off and hides both indicators. Update shows them again only once a
        /// recording is active.
        /// </summary>
        public void SetTalkingShowState(bool value)
        {
            cachedInputControl.CanRecord = value;

            this.isTalkShow.SetActiveEx(false);
            this.cancelPanel.SetActiveEx(false);
        }

        public void SetChannelAndMaxSpeechTime(int time)
        {
            cachedInputControl.SetMaxTime(time);
        }

        void OnStartSpeech()
        {
            if (startAction != null)
            {
                startAction();
            }
        }

        /// <summary>
        /// Passes on the int that SpeechInputControl reports when a recording finishes, unchanged.
        /// </summary>
        void OnFinishSpeech(int time)
        {
            if (finishAction != null)
            {
                finishAction(time);
            }
        }

        void OnCancelSpeech()
        {
            if (cancelAction != null)
            {
                cancelAction();
            }
        }
    }
}
