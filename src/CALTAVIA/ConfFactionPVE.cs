/*
 * Crystal transport constants: schedule strings, shipping, revenge and airship display settings,
 * per-quality income and PvP factors, and snatch costs, plus rank rewards keyed by minimum rank.
 * GetSnatchCost picks the cost for a snatch index and reuses the last entry once the index passes
 * the end. GetFreeSnatchCount counts the zero-cost entries. Both read snatchCost, and
 * GetSnatchCost needs at least one element there.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{

	[System.Serializable]
	[XmlType("crystaltransportconst")]
	public class ConfCrystalTransportConst
	{
		/// <summary>
		/// PvP tuning for one quality: a beat-back factor, whether the PvP damage factor applies,
		/// and attribute buffs.
		/// </summary>
		[System.Serializable]
		[XmlType("crystaltransportpvp")]
		public class ConfCrystalTransportPvP
		{
			[Required]
			public float beatBackFactor;
			[Required]
			public bool enablePVPDamageFactor;
			[Required]
			public ConfRealFightAttributeBuff[] attributeBuff;
		}

		/// <summary>
		/// One transport quality: the owner's base and extra incomes, faction and robber incomes,
		/// its PvP factors, a weight and an income description.
		/// </summary>
		[System.Serializable]
		[XmlType("crystaltransportquality")]
		public class ConfCrystalTransportQuality
		{
			[Required]
			public ConfBonus[] selfIncome;
			[Required]
			public ConfBonus[] selfIncomeExtra;
			[Required]
			public int factionIncome;
			[Required]
			public float robberIncome;
			[Required]
			public float robberFactionIncome;
			[Required]
			public ConfCrystalTransportPvP pvpFactor;
			[Required]
			public float weight;
			[Required]
			public string incomeDesc;
		}

		[Required]
		public string startTime;
		[Required]
		public string endTime;
		[Required]
		public string rankAwardTime;
		[Required]
		public string extraIncomeStartTime1;
		[Required]
		public string extraIncomeEndTime1;
		[Required]
		public string extraIncomeStartTime2;
		[Required]
		public string extraIncomeEndTime2;
		[Required]
		public int shippingTime;
		[Required]
		public int redShipEffectTime;
		[Required]
		public ConfCost[] snatchCost;
		[Required]
		public int rescanTime;
		[Required]
		public ConfCrystalTransportQuality[] quality;
		[Required]
		public RaffleColorType special_color;
		[Required]
		public float special_income_factor;
		[Required]
		public float[] factionExtraIncomeFactor;
		[Required]
		public float[] robberfactionExtraIncomeFactor;
		[Required]
		public float extraIncomeFactor;
		[Required]
		public int teamMemberMinCount;
		public bool needPositionDifferent;
		[Required]
		[Required]
		public int showAirshipMaxCount;
		[Required]
		public int showAirshipTimeSpanSeconds;
		[Required]
		public float showAirshipRandFloatMin;
		[Required]
		public float showAirshipRandFloatMax;
		[RefID(dict = typeof(ConfDungeon))]
		public int dungeonID;
		[RefID(dict = typeof(ConfDungeon))]
		public int revengeDungeonID;
		[Required]
		public int[] pushList;
		[Required]
		public ConfBonus[] compensateSelfIncome;
		[Required]
		public int compensateFactionIncome;
		public int daily_transport_count;
		public int daily_snatch_count;
		public string reset_time;
		public int max_log_num;
		[Required]
		public int revengeTime;
		[Required]
		public float revengeIncomeFactor;
		[Required]
		public int redShipTipInterval;
		[Required]
		public float robberFightpowerRatio;
		[LocaleAttribute()]
		public string special_color_local;

		/// <summary>
		/// The index starts at 0. For example, with three entries, num 1 returns snatchCost[1] and
		/// num 5 returns snatchCost[2].
		/// </summary>
		public ConfCost GetSnatchCost(int num)
		{
			// A negative num passes this test and throws IndexOutOfRangeException on the array
			// access.
			if(num < snatchCost.Length)
			{
				return snatchCost[num];
			}
			// Past the end, the last cost repeats for every further snatch.
			return snatchCost[snatchCost.Length - 1];
		}

		/// <summary>
		/// Counts every zero-cost entry wherever it sits, not only the leading ones. For example,
		/// costs 0, 50, 0 give 2.
		/// </summary>
		public int GetFreeSnatchCount()
		{
			int freeTimes = 0;
			int count = snatchCost.Length;
			for(int i=0; i<count; ++i)
			{
				if(snatchCost[i].cost_count == 0)
				{
					++freeTimes;
				}
			}
			return freeTimes;
		}
	}

	/// <summary>
	/// A rank reward row keyed by minRank, with bonuses and a fund amount.
	/// </summary>
	[System.Serializable]
	[XmlType("crystaltransportrankreward")]
	public class ConfCrystalTransportRankReward
	{
		[ID]
		public int minRank;
		[Required]
		public ConfBonus[] bonuses;
		public int fund;
	}
}
