/*
 * Fetches routine dungeon chapter progress as a versioned sync. The reply and its version are
 * stored first, and then the task finishes with the furthest, starting and current chapter ids and
 * the reset choice.
 */
namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonChaptersGet : VersionSyncTask
    {
        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRoutineChapterGet();
            Send(p, false);
        }

        void OnFactionRoutineChapterGet_Re(LANRAREL.Realm.FactionRoutineChapterGet_Re p)
        {
            this.ReceiveProtocol = p; this.Version = p.version.ToString();
            // ResetToLastChapter is true only when difficult is 0, and 1 or any other value gives
            // false; this matches how TaskFactionRoutineDungeonResetMethodSet sends true as 0.
            SetFinishAccept(new Result()
            {
                MostAdvancedChapterId = p.max_chapter,
                StartingChapterId = p.today_start_chapter,
                CurrentChapterId = p.current_chapter,
                ResetToLastChapter = p.difficult == 0,
            });
        }

        public class Result
        {
            public int MostAdvancedChapterId { get; set; }
            public int StartingChapterId { get; set; }
            public int CurrentChapterId { get; set; }
            public bool ResetToLastChapter { get; set; }
        }
    }
}
