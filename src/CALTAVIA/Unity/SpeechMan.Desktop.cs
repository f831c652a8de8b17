#if !((UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID) && !UNITY_STANDALONE)
using System;
using CALTAVIA;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Voice chat where the phone voice engine (SpeechMan.cs, Android/iOS only) is absent: no
    /// recording can start, so a start reports failure at once, and voice messages are not played.
    /// Same members as the phone SpeechMan, so the chat screens run unchanged.
    /// </summary>
    public class SpeechMan : Bean<SpeechMan>
    {
        public FFAction<bool, string, string, string> OnSpeechSuccess;
        public FFAction OnSpeechFailed;
        public FFAction<bool, string> OnSpeechRecognizerFinish;

        public void TryAddAutoPlaySpeech(BaseChatItemData data)
        {
            if (data == null) return;
            LogMan.Info("TryAddAutoPlaySpeech: no voice engine on this platform, url = {0}", data.url);
        }

        public void ForcePlay(BaseChatItemData data)
        {
            if (data == null) return;
            LogMan.Info("ForcePlay: no voice engine on this platform, url = {0}", data.url);
        }

        public void TryStopPlay()
        {
        }

        public void StartSpeech(bool isPublic, PlayerId target)
        {
            LogMan.Info("StartSpeech: no voice engine on this platform. isPublic = {0}, target = {1}", isPublic, target.ToSimpleString());
            if (OnSpeechFailed != null)
                OnSpeechFailed.Invoke();
        }

        public void StopSpeech()
        {
        }

        public void StopRecordingAndVoicePlaying()
        {
            StopSpeech();
            TryStopPlay();
        }
    }
}
#endif
