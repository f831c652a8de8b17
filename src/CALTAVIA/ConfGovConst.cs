/*
 * Constants read from XML that hold daily maximum counts for several lotteries and for bounty
 * missions, all as plain integer fields.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("govconst")]
	[Serializable]
	public class ConfGovConst
	{
		//装备抽奖vip特权礼包 每日最大次数
		public int hero_money_lottery_daily_max_count;
		public int hero_cash_lottery_daily_max_count;
		public int gem_lottery_daily_max_count;
		public int equip_lottery_daily_max_count;
		public int bounty_mission_daily_max_count;
	}
}
