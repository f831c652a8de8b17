/*
 * Stores a common chat sentence at the given index on the server. The index and text are captured
 * at construction and sent as they are. The reply carries nothing used here, so the empty Result
 * only signals that the task finished.
 */
namespace CALTAVIA
{
    public class TaskChatCommonSentenceUpdate : NetworkCommitTask
    {
        public class Result
        {
        }

        public int cachedIndex;
        public string cachedContent;
        public TaskChatCommonSentenceUpdate(int index, string contex)
        {
            cachedIndex = index;
            cachedContent = contex;
        }

        protected override void RemoteTaskBegin()
        {
            LANRAREL.Realm.ChatCommonSentenceUpdate p = new LANRAREL.Realm.ChatCommonSentenceUpdate();
            p.sentenceIndex = cachedIndex;
            p.sentenceContent = cachedContent;

            Send(p, true, false);
        }

        void OnChatCommonSentenceUpdate_Re(LANRAREL.Realm.ChatCommonSentenceUpdate_Re p)
        {
            Result res = new Result();

            SetFinishAccept(res);
        }
    }
}
