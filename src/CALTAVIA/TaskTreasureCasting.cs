/*
 * Treasure tasks for casting, composing, putting on and off, quick composing, refining and
 * strengthening. Each stores its inputs in the constructor, copies them into one request in
 * RemoteTaskBegin, and in its reply handler builds a nested Result passed to SetFinishAccept.
 * Several results carry values from the task itself, such as the treasure uuid, slot position or
 * count, beside what the reply returns, so the caller can tell which item the change applies to.
 * Casting, refining and strengthening send with a second argument of false; the others use the
 * one-argument Send.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{	
    public class TaskTreasureCasting : NetworkCommitTask
    {
        /// <summary>
        /// True only when the task is built through the list constructor, even if that list holds a
        /// single uuid. The single-uuid constructor also fills batchedUuids, with one entry.
        /// </summary>
        public readonly bool isBatch;
        /// <summary>
        /// Created with the object, so both constructors can add to it; readonly fixes the
        /// reference, not the list's contents.
        /// </summary>
        public readonly List<long> batchedUuids=new List<long>();

        public TaskTreasureCasting(long uuid)
        {
            batchedUuids.Add(uuid);
            isBatch = false;
        }

        public TaskTreasureCasting(List<long> uuids)
        {
            // AddRange copies the caller's elements into this task's own list, so later changes to
            // the caller's list are not seen. A null list throws ArgumentNullException here.
            batchedUuids.AddRange(uuids);
            isBatch = true;
        }
        
        protected override void RemoteTaskBegin()
        {
            TreasureCasting proto = new TreasureCasting();
            proto.uuid.AddRange( batchedUuids);
            Send (proto, false);
        }

        private void OnTreasureCasting_Re(TreasureCasting_Re re)
        {
            TaskTreasureCasting.Result result = new TaskTreasureCasting.Result();
            // The result shares the task's list instead of a copy, so changes made through either
            // one are seen through the other.
            result.uuids = this.batchedUuids;
            result.isBatch = isBatch;
            result.result = re.result;
            result.treasures = re.treasure;
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<long> uuids;
            public List<GItem> treasures;
            public GCostOrBonusResult result;
            public bool isBatch;
        }
    }

    public class TaskTreasureCompose : NetworkCommitTask
    {
        private readonly int treasure_id;

        public TaskTreasureCompose(int treasure_id)
        {
            this.treasure_id = treasure_id;
        }

        protected override void RemoteTaskBegin()
        {
            TreasureCompose proto = new TreasureCompose();
            proto.treasure_id = treasure_id;
            Send(proto);
        }

        private void OnTreasureCompose_Re(TreasureCompose_Re re)
        {
            TaskTreasureCompose.Result result = new TaskTreasureCompose.Result();
            // Only the reply's cost-or-bonus result is returned; the treasure id is not echoed.
            result.result = re.result;
            SetFinishAccept(result);
        }

        public class Result
        {
            public GCostOrBonusResult result;
        }
    }

    public class TaskTreasurePutOff : NetworkCommitTask
    {
        private readonly long uuid;
        private readonly int pos;

        public TaskTreasurePutOff(long argUuid, int argPos)
        {
            this.uuid = argUuid;
            this.pos = argPos;
        }

        protected override void RemoteTaskBegin()
        {
            TreasurePutOff proto = new TreasurePutOff();
            proto.uuid = uuid;
            proto.pos = pos;
            Send(proto);
        }

        private void OnTreasurePutOff_Re(TreasurePutOff_Re re)
        {
            TaskTreasurePutOff.Result result = new TaskTreasurePutOff.Result();
            // Uuid and position are echoed from the task and no reply field is read, so the result
            // reports what was asked for.
            result.uuid = this.uuid;
            result.pos = pos;
            SetFinishAccept(result);
        }

        public class Result
        {
            public long uuid;
            public int pos;
        }
    }

    public class TaskTreasurePutOn : NetworkCommitTask
    {
        private readonly long uuid;
        private readonly int pos;

        public TaskTreasurePutOn(long argUuid, int argPos)
        {
            this.uuid = argUuid;
            this.pos = argPos;
        }

        protected override void RemoteTaskBegin()
        {
            TreasurePutOn proto = new TreasurePutOn();
            proto.uuid = uuid;
            proto.pos = pos;
            Send(proto);
        }

        private void OnTreasurePutOn_Re(TreasurePutOn_Re re)
        {
            TaskTreasurePutOn.Result result = new TaskTreasurePutOn.Result();
            // As in TaskTreasurePutOff, the result repeats the requested uuid and slot rather than
            // reading the reply.
            result.uuid = this.uuid;
            result.pos = pos;
            SetFinishAccept(result);
        }

        public class Result
        {
            public long uuid;
            public int pos;
        }
    }

    public class TaskTreasureQuickCompose : NetworkCommitTask
    {
        private readonly int count;
        /// <summary>
        /// Held by reference, so changes the caller makes to this dictionary before RemoteTaskBegin
        /// runs are reflected in what is sent.
        /// </summary>
        private readonly Dictionary<int, int> treasure_list;

        public TaskTreasureQuickCompose(int count, Dictionary<int, int> treasure_list)
        {
            this.count = count;
            this.treasure_list = treasure_list;
        }

        protected override void RemoteTaskBegin()
        {
            TreasureQuickCompose proto = new TreasureQuickCompose();
            // Only the dictionary is sent. Count never goes into the request and is only carried
            // through to Result.count.
            proto.treasure_list = this.treasure_list;
            Send (proto);
        }

        private void OnTreasureQuickCompose_Re(TreasureQuickCompose_Re re)
        {
            TaskTreasureQuickCompose.Result result = new TaskTreasureQuickCompose.Result();
            result.count = this.count;
            result.result = re.result;
            SetFinishAccept(result);
        }

        public class Result
        {
            public int count;
            public GCostOrBonusResult result;
        }
    }

    public class TaskTreasureRefine : NetworkCommitTask
    {
        public readonly long uuid;
        /// <summary>
        /// Initialised to null and then set by the constructor to the caller's list, which is kept
        /// by reference.
        /// </summary>
        public readonly List<long> uuid_list=null;

        public TaskTreasureRefine(long argUuid, List<long> list)
        {
            this.uuid = argUuid;
            this.uuid_list = list;

        }

        protected override void RemoteTaskBegin()
        {
            TreasureRefine proto = new TreasureRefine();
            proto.uuid = uuid;
            proto.uuid_list = uuid_list;
            Send(proto, false);
        }

        private void OnTreasureRefine_Re(TreasureRefine_Re re)
        {
            TaskTreasureRefine.Result result = new TaskTreasureRefine.Result();
            result.uuid = this.uuid;
            result.refine_level = re.refine_level;
            result.cost = re.result;
            // Cost takes the reply's result field and back takes its back field, so one reply
            // yields two cost-or-bonus records.
            result.back = re.back;
            SetFinishAccept(result);
        }

        public class Result
        {
            public long uuid;
            public int refine_level;
            public GCostOrBonusResult cost;
            public GCostOrBonusResult back;
        }
    }

    public class TaskTreasureStrengthen : NetworkCommitTask
    {
        public readonly long uuid;
        public readonly List<long> uuid_list=null;

        public TaskTreasureStrengthen(long argUuid, List<long> list)
        {
            this.uuid = argUuid;
            this.uuid_list = list;
        }

        protected override void RemoteTaskBegin()
        {
            TreasureStrengthen proto = new TreasureStrengthen();
            proto.uuid = uuid;
            proto.uuid_list = uuid_list;
            Send (proto, false);
        }

        private void OnTreasureStrengthen_Re(TreasureStrengthen_Re re)
        {
            TaskTreasureStrengthen.Result result = new TaskTreasureStrengthen.Result();
            result.uuid = this.uuid;
            // Level and exp come from the reply, while the uuid is echoed from the task.
            result.strengthen_level = re.strengthen_level;
            result.strengthen_exp = re.strengthen_exp;
            result.result = re.result;
            SetFinishAccept(result);
        }

        public class Result
        {
            public long uuid;
            public int strengthen_level;
            public int strengthen_exp;
            public GCostOrBonusResult result;
        }
    }
}
