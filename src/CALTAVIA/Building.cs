using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// Serialized by XmlSerializer under this type name; member names appear in the XML.
	/// </summary>
	[Serializable]
	[XmlType("buildingbenefittype")]
	public enum BuildingBenefitType
	{
		/// <summary>
		/// 只有描述
		/// </summary>
		DescriptionOnly = 0,

		/// <summary>
		/// 解锁田地
		/// </summary>
		UnlockField = 1,

		/// <summary>
		/// 解锁建筑类型
		/// </summary>
		UnlockBuilding = 2,

		/// <summary>
		/// 解锁训练栏位
		/// </summary>
		UnlockTrainSlot = 3,

		/// <summary>
		/// 每分钟增加训练经验
		/// </summary>
		TrainingExpPerMinute = 4,

		/// <summary>
		/// 每小时增加许愿树积分
		/// </summary>
		WishingPointGrow = 5,
	}

	/// <summary>
	/// Also serialized by name; renaming a member breaks existing XML.
	/// </summary>
	[Serializable]
	[XmlType("buildingconditiontype")]
	public enum BuildingConditionType
	{
		/// <summary>
		/// 角色等级
		/// </summary>
		RoleLevel = 0,

		/// <summary>
		/// 建筑等级
		/// </summary>
		BuildingLevel = 1,
	}
}
