using System;
using UnityEngine;
using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// 汇率
	/// </summary>
	[Serializable]
	[XmlType("exchangerate")]
	public class ConfExchangeRate
	{
		/// <summary>
		/// 国家货币名字
		/// </summary>
		public string country_name;
		/// <summary>
		/// 汇率
		/// </summary>
		public int rate;
	}

	/// <summary>
	/// 汇率常量
	/// </summary>
	[Serializable]
	[XmlType("exchangerateconst")]
	public class ConfExchangeRateConst
	{
		/// <summary>
		/// Per-currency rates. current_country chooses which entry applies, by country_name.
		/// </summary>
		public ConfExchangeRate [] rates;
		/// <summary>
		/// 当前开发阶段配置所使用的国家货币
		/// </summary>
		public string current_country;
	}
}
