/*
 * Sends an alchemy request for one equipment item and returns its new alchemy level and costs. The
 * two flags from the constructor go out as the message's addition and protect fields. Unlike most
 * of the tasks here, RemoteTaskBegin calls the base implementation before building the message.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentAlchemy : NetworkCommitTask
    {
        public class Result 
        {
            public long uuid;
            public int level;
            public List<GCostOrBonusResult> costs; 
        }
        
        public TaskEquipmentAlchemy(long uuid, bool useSpecialCost,bool useProtectCost)
        : base()
        {
            this.uuid = uuid;
            this.useSpecialCost = useSpecialCost;
            this.useProtectCost  = useProtectCost;
        }

        protected override void RemoteTaskBegin()
        {
            // Runs the base class's start logic first, then sends.
            base.RemoteTaskBegin();
            EquipmentAlchemize p = new EquipmentAlchemize
                                   {
                                       addition = useSpecialCost,
                                       uuid = uuid,
                                       protect=useProtectCost
                                   };
           base.Send(p, true, false);
        }
        
        void OnEquipmentAlchemize_Re(EquipmentAlchemize_Re p)
        {
            // A null reply produces no SetFinishAccept call from this handler.
            if(p!=null){
            // uuid echoes the request, while level comes from the reply's alchemy_level.
            Result r = new Result
                       {
              uuid = this.uuid,
				level=p.alchemy_level,
              costs = p.costs
						};
				base.SetFinishAccept(r);
			} 
		} 		
	
		private bool useProtectCost;
		private bool useSpecialCost;
        private long uuid;
    }
}
