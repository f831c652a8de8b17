/*
 * VIP constants read from XML: a preview level gap, tutorial background bundles, a
 * money-to-experience factor that defaults to 1, and a multiply flag that defaults to false.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("vipconst")]
	[Serializable]
	public class ConfVIPConst
	{
		//vip特权预览时，需要高出玩家vip等级的差值
		public int PrivilegePreviewLevelDiff;

		//vip内购Tutorial背景资源
		[Bundle]
		public string[] chargeIOSTutorialBgs;

		//可以是负数
		public int OneMoneyRelatedVipExp = 1;
		//升级经验是否使用乘法计算 
		public bool ConversionUseMultiply = false;
	}
}
