/*
 * Sends the chosen boss difficulty direction and opening weekday, and finishes with the values the
 * reply returns rather than the ones that were sent.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionBossChapterOpenWeekAndDifficultySet : NetworkCommitTask
    {
        private int selectDifficulty;
        private int selectOpenTime;

        public TaskFactionBossChapterOpenWeekAndDifficultySet(int selectDifficulty, int selectOpenTime)
        {
            this.selectDifficulty = selectDifficulty;
            this.selectOpenTime = selectOpenTime;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new FactionBossChapterOpenWeekAndDifficultySet();
            p.how = selectDifficulty;//0降低难度 1提升难度
            p.week = selectOpenTime;//1~7 当前到下周一
            Send(p, true);
        }

        void OnFactionBossChapterOpenWeekAndDifficultySet_Re(FactionBossChapterOpenWeekAndDifficultySet_Re p)
        {
            // Because the Result reads how and week from the reply, a caller sees the values the
            // server returned even when they differ from the request.
            SetFinishAccept(new Result()
            {
                selectDifficulty = p.how,
                selectOpenTime = p.week,
            });
        }

        public class Result
        {
            public int selectDifficulty;
            public int selectOpenTime;
        }
    }
}
