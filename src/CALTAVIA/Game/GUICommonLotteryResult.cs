namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using UnityEngine;
	
	/// <summary>
	/// 抽奖结果通用界面1
	/// </summary>
	public class GUICommonLotteryResult : GUIWindow
	{
		/// <summary>
		/// 图标
		/// </summary>
		public UIUnifiedIcon[] icons;
		/// <summary>
		/// 特效
		/// </summary>
		public GameObject[] gfxes;
		/// <summary>
		/// 粒子原型
		/// </summary>
		public GameObject[] particle_prototypes;
		/// <summary>
		/// 描述状态
		/// </summary>
		public UITransformStatus descStatus;
		/// <summary>
		/// 装备名称
		/// </summary>
		public UILabel equipmentName;
		/// <summary>
		/// 装备属性
		/// </summary>
		public UILabel baseAttriDesc;
		/// <summary>
		/// 套装状态
		/// </summary>
		public GUIEquipmentInfoDetailSuit suitInfo;
		public Transform rootForSale;
		public UILabel labelForSale;
		/// <summary>
		/// 空闲时间倒计时
		/// </summary>
		public GUICountdownLabel countDown;
		public UILabel freeLabel;
		/// <summary>
		/// 确定按钮
		/// </summary>
		public Collider btnOk;
		/// <summary>
		/// 进行再抽一次
		/// </summary>
		public Collider btnOnceMore;
		/// <summary>
		/// 再抽一次需要花费
		/// </summary>
		public UIUnifiedIcon onceMoreCost;
		/// <summary>
		/// 预测下次抽卡能得到的物品
		/// </summary>
		public UILabel lottery_more_will_get;
		/// <summary>
		/// 动效开关
		/// </summary>
		public UIToggle skipAnim;
		/// <summary>
		/// Switches between display layouts of the result.
		/// </summary>
		public UITransformStatus displayStatus;
		/// <summary>
		/// 晶石品阶加成信息
		/// </summary>
		public UILabel forScrunityBonusDesc;
		/// <summary>
		/// 直接抽取得到的品阶晶石，显示给晶石加成用的
		/// </summary>
		public UIUnifiedIcon forScrunityBonusIcon;
	}
}
