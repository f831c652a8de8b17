/*
 * Window that only holds widget references for a single lottery result; it has no logic of its
 * own.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICommonLotterOnceResult : GUIWindow
	{
		public UIUnifiedIcon[] icons;
		public GameObject[] gfxes;
		public GameObject[] particle_prototypes;
		public UITransformStatus descStatus;
		public UILabel equipmentName;
		public UILabel baseAttriDesc;
		public GUIEquipmentInfoDetailSuit suitInfo;
		public Transform rootForSale;
		public UILabel labelForSale;
		public GUICountdownLabel countDown;
		public UILabel freeLabel;

		/// <summary>
		/// Buttons are held as colliders, not button components.
		/// </summary>
		public UnityEngine.Collider btnOk;
		public UnityEngine.Collider btnOnceMore;

		public UIUnifiedIcon onceMoreCost;
		public UILabel lottery_more_will_get;

		public UIToggle skipAnim;
		public UITransformStatus displayStatus;

		public UILabel forScrunityBonusDesc;
		public UIUnifiedIcon forScrunityBonusIcon;
	}
}
