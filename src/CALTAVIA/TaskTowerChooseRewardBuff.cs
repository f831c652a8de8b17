/*
 * Asks the server to choose a tower reward buff for one hero at a given chapter and difficulty. It
 * completes with the floor, buff id and hero uuid that the reply returns.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;

namespace CALTAVIA{
public class TaskTowerChooseRewardBuff : NetworkCommitTask
{
    public long heroUUID;
    //客户端发送序号值  // 从1开始
    public int chapterId;
    public int difficultyValue;

    public TaskTowerChooseRewardBuff(long uuid, int chapter, int difficulty)
    {
        heroUUID = uuid;
        chapterId = chapter;
        difficultyValue = difficulty;
    }

    protected override void RemoteTaskBegin()
    {
        TowerChooseRewardBuff param = new TowerChooseRewardBuff();
        param.difficulty = difficultyValue;
        // The chapter number travels in the protocol's floor field, and the reply's floor comes
        // back as Result.chapter.
        param.floor = chapterId;
        param.uuid = heroUUID;
        Send(param, true, false);

    }

    private void OnTowerChooseRewardBuff_Re(TowerChooseRewardBuff_Re p)
    {
        var result = new Result();

        result.chapter = p.floor;
        result.buffid = p.buffid;
        result.herouuid = p.herouuid;

        SetFinishAccept(result);
    }

    public class Result
    {
        public   int chapter;
        public   int buffid;
        public   long herouuid;
       }
}
    
}
