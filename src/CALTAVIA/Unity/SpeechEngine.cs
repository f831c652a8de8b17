/*
 * Passes speech recording, playback and voice file upload and download requests to native Android
 * code through AndroidCaller, with each string argument handed on unchanged; none of these methods
 * returns a result.
 */
namespace CALTAVIA.Unity
{
    public static class SpeechEngine
    {
        public static void StartListen(string filePath)
        {
            // The literal names the native method, so the compiler cannot check it against the
            // Android side.
            AndroidCaller.Call("StartListener", filePath);
        }

        public static void StopListen()
        {
            AndroidCaller.Call("StopListener");
        }

        public static void StartPlaySpeech(string filePath)
        {
            AndroidCaller.Call("StartPlay", filePath);
        }

        public static void StopPlaySpeech()
        {
            AndroidCaller.Call("StopPlay");
        }

        public static void InitArc(string userId, string arcDirectory)
        {
            AndroidCaller.Call("InitArc", userId, arcDirectory);
        }

        public static void UploadVoiceFile(string filepath)
        {
            AndroidCaller.Call("UploadVoiceFile",  filepath);
        }

        public static void DownloadVoiceFile(string url, string filepath)
        {
            AndroidCaller.Call("DownloadVoiceFile", url, filepath);
        }
    }
}
