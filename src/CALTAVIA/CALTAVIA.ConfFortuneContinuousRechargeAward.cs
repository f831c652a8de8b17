/*
 * A continuous recharge award tier for an activity: a recharge amount and a day count, both
 * annotated Min(0), plus bonuses and a flag marking the final bonus.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunecontinuousrechargeaward")]
	public class ConfFortuneContinuousRechargeAward 
	{
        [ID]
        public int id;
        public int activity_id;
        [Min(0)]
        [Currency]
        public int recharge_cash_count;
        [Min(0)]
        public int days;
		public ConfBonus[] bonuses;
        public bool is_final_bonus;
    }
}
