/*
 * A salary tier by fight power: a per-minute bonus, a hire cost and a hire bonus.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionreinforcesalary")]
	public class ConfFactionReinforceSalary
	{
		public int id;
		public int fight_power;
		public int bonus_per_min;
		public ConfCost hire_cost;
		public ConfBonus hire_bonus;
	}
}
