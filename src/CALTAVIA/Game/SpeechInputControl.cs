using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Hold-to-talk on a button: pressing starts a recording (when recording is allowed),
    /// releasing finishes it with its length in whole seconds, and releasing after dragging off
    /// the button cancels it. A recording that reaches the maximum time finishes by itself.
    /// </summary>
    public class SpeechInputControl : MonoBehaviour
    {
        private Action onStart;
        private Action<int> onFinish;
        private Action onCancel;

        private float startTime;
        private int maxTime;

        public bool CanRecord { get; set; }
        public bool IsRecording { get; private set; }
        public bool IsCancelling { get; private set; }

        public static SpeechInputControl AddListener(GameObject go, Action startEvent, Action<int> finishEvent, Action cancelEvent)
        {
            SpeechInputControl control = go.GetComponent<SpeechInputControl>();
            if (control == null)
                control = go.AddComponent<SpeechInputControl>();

            control.onStart = startEvent;
            control.onFinish = finishEvent;
            control.onCancel = cancelEvent;
            control.CanRecord = true;

            UIEventListener listener = UIEventListener.Get(go);
            listener.onPress = control.OnPress;
            listener.onDragOut = control.OnDragOutOf;
            listener.onDragOver = control.OnDragBackOver;
            return control;
        }

        /// <summary>
        /// Seconds after which a recording finishes by itself; 0 or less for no limit.
        /// </summary>
        public void SetMaxTime(int seconds)
        {
            maxTime = seconds;
        }

        private void OnPress(GameObject go, bool pressed)
        {
            if (pressed)
            {
                IsCancelling = false;
                // The start callback decides whether recording may go on (it sets CanRecord).
                if (onStart != null) onStart();
                if (!CanRecord) return;
                IsRecording = true;
                startTime = Time.realtimeSinceStartup;
            }
            else if (IsRecording)
            {
                if (IsCancelling) Cancel();
                else Finish();
            }
        }

        private void OnDragOutOf(GameObject go)
        {
            if (IsRecording) IsCancelling = true;
        }

        private void OnDragBackOver(GameObject go)
        {
            if (IsRecording) IsCancelling = false;
        }

        private void Update()
        {
            if (IsRecording && maxTime > 0 && Time.realtimeSinceStartup - startTime >= maxTime)
                Finish();
        }

        private void Finish()
        {
            IsRecording = false;
            IsCancelling = false;
            int seconds = (int)(Time.realtimeSinceStartup - startTime);
            if (onFinish != null) onFinish(seconds);
        }

        private void Cancel()
        {
            IsRecording = false;
            IsCancelling = false;
            if (onCancel != null) onCancel();
        }
    }
}
