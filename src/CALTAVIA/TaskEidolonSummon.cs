/*
 * Summons an eidolon by one of two requests. The constructor that takes a long builds an
 * EidolonWake for an existing uuid, and the one that takes an int builds an EidolonObtain for an
 * id. Either message is stored in the shared Protocol field and sent as is. The two reply handlers
 * build the same Result from the reply's cost or bonus.
 */
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEidolonSummon : NetworkCommitTask
    {
        public class Result
        {
            public GCostOrBonusResult CostOrBonus { get; set; }
        }

        /// <summary>
        /// Overload choice matters: a long argument selects EidolonWake, while an int literal binds
        /// to the int overload and selects EidolonObtain.
        /// </summary>
        public TaskEidolonSummon(long previousEidolonUuid)
        {
            this.p = new EidolonWake
                     {
                         uuid = previousEidolonUuid
                     };
        }

        public TaskEidolonSummon(int id)
        {
            this.p = new EidolonObtain
                     {
                         id = id
                     };
        }

        protected override void RemoteTaskBegin()
        {
            base.Send(p, true, false);
        }

        void OnEidolonWake_Re(EidolonWake_Re p)
        {
            var r = new Result
                    {
                        CostOrBonus = p.result
                    };
            base.SetFinishAccept(r);
        }

        void OnEidolonObtain_Re(EidolonObtain_Re p)
        {
            var r = new Result
                    {
                        CostOrBonus = p.result
                    };
            base.SetFinishAccept(r);
        }


        /// <summary>
        /// Holds whichever message the chosen constructor built; RemoteTaskBegin sends it without
        /// inspecting its type.
        /// </summary>
        private Protocol p;
    }
}
