/*
 * Asks the server to compose an equipment item from fragments by equipment id. It returns the
 * money and cash spent and the bag changes reported in the reply.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEquipmentCompose : NetworkCommitTask
    {
        public class Result 
        {
            public int equipment_id; 
            public long cost_money; 
            public int cost_cash; 
            public List<GRoleBagItemChange> bagChanges;
        }
        
        public TaskEquipmentCompose(int argEquipmentId)
        : base()
        {
            this.equipment_id = argEquipmentId;
        }

        protected override void RemoteTaskBegin()
        {
            EquipmentFragmentCompose p = new EquipmentFragmentCompose
                                            {
                                                equipment_id = this.equipment_id,
                                            };
            base.Send(p, true, false);
        }
        
        void OnEquipmentFragmentCompose_Re(EquipmentFragmentCompose_Re re)
        {
            // The reply's money, cash and bags fields become cost_money, cost_cash and bagChanges;
            // equipment_id is the id this task sent.
            Result r = new Result
                       {
                           equipment_id = equipment_id,
                           cost_money = re.money,
                           cost_cash = re.cash,
                           bagChanges = re.bags
                       };
            base.SetFinishAccept(r);
        }
        
        private readonly int equipment_id;
    }
}
