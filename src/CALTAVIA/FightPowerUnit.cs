/*
 * Computes one fight power term from a hero's real attributes for a single setting and remembers
 * the change since its previous calculation, for use in incremental totals.
 */
namespace CALTAVIA
{
	public class FightPowerUnit
	{
		private ConfRoleFightPowerParamConst.FightPowerSetting conf;

		private bool elementMatches;


		public FightPowerUnit(ConfRoleFightPowerParamConst.FightPowerSetting conf, int element)
		{
			this.conf = conf;
			if (conf == null) return;
			// Element 0 matches every hero; otherwise any shared bit matches, as with 6 and 2.
			elementMatches = conf.element == 0 || (element & conf.element) != 0;
		}


		public double Value { get; private set; }


		public double Difference { get; private set; }


		public void DoCalculation(DataHero data)
		{
			if (!elementMatches) return;

			double current = data.RealData.GetValue(conf.base_type) * conf.param;

			if (conf.attr_params != null) {
				double extra = 0;
				foreach (var param in conf.attr_params) {
					extra += param.param * data.RealData.GetValue(param.type);
				}
				// A zero extra leaves the base term unchanged.
				if (extra != 0) {
					current *= extra;
				}
			}

			Difference = current - Value;
			Value = current;
		}


		public void Clear()
		{
			Value = 0;
			Difference = 0;
		}
	}
}
