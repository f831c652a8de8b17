/*
 * Sets whether the routine dungeon resets to the previous chapter, encoding the choice as how and
 * finishing with the stored choice.
 */
namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonResetMethodSet : NetworkCommitTask
    {
        private bool resetToPreviousChapter;

        public TaskFactionRoutineDungeonResetMethodSet(bool resetToPreviousChapter)
        {
            this.resetToPreviousChapter = resetToPreviousChapter;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRoutineDungeonDifficultySet();
            // true sends 0 and false sends 1, and the Result echoes the field without reading the
            // reply's contents.
            p.how = this.resetToPreviousChapter ?
                0 : 1;
            Send(p, true);
        }

        void OnFactionRoutineDungeonDifficultySet_Re(LANRAREL.Realm.FactionRoutineDungeonDifficultySet_Re p)
        {
            SetFinishAccept(new Result()
            {
                ResetToPreviousChapter = resetToPreviousChapter,
            });
        }

        public class Result
        {
            public bool ResetToPreviousChapter { get; set; }
        }
    }
}
