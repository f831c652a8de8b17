/*
 * Fetches routine dungeon progress as a versioned sync. The request is built once in the
 * constructor and that same object is sent. The reply's dungeon histories are converted to a
 * TempList for the Result.
 */
namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonGet : VersionSyncTask
    {
        LANRAREL.Realm.FactionRoutineDungeonGet p;

        public TaskFactionRoutineDungeonGet()
        {
            p = new LANRAREL.Realm.FactionRoutineDungeonGet();
        }

        public TaskFactionRoutineDungeonGet(string version)
            : this()
        {
            // Convert.ToInt64 throws FormatException for non-numeric text and returns 0 for null;
            // the parameterless constructor leaves version unset.
            p.version = System.Convert.ToInt64(version);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p, false);
        }

        void OnFactionRoutineDungeonGet_Re(LANRAREL.Realm.FactionRoutineDungeonGet_Re p)
        {
            this.ReceiveProtocol = p; this.Version = p.version.ToString();
            using (var list = NetDataUtil.ToDataFactionRoutineDungeonProgressList(p.dungeonhistories))
            {
                SetFinishAccept(new Result()
                {
                    Dungeons = list,
                });
            }
        }

        public class Result
        {
            public TempList<DataFactionRoutineDungeonProgress> Dungeons;
        }
    }
}
