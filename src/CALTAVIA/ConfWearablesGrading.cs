using System;
namespace CALTAVIA
{
	/// <summary>
	/// Config record read from the "wearablesgrading" XML element. Required and Optional mark which
	/// fields the data must supply. Field initialisers give the values kept when an element is
	/// absent.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlType("wearablesgrading")]
	public class ConfWearablesGrading
	{	
		/// <summary>
		/// 装备进阶节点
		/// </summary>
		[Required]
		public int[] equipment_grade_knots;
		/// <summary>
		/// 宝石评分节点
		/// </summary>
		[Required]
		public int[] gem_grade_knots;
		/// <summary>
		/// 装备进阶效果
		/// </summary>
		[Required][Bundle]
		public string[] equipment_grade_effects;
		/// <summary>
		/// 宝石评分效果
		/// </summary>
		[Required][Bundle]
		public string[] gem_grade_effects;
		/// <summary>
		/// 装备进阶标签图标
		/// </summary>
		[Required][Sprite]
		public string[] equipment_sprites;
		/// <summary>
		/// 宝石评分标签图标
		/// </summary>
		[Required][Sprite]
		public string[] gem_sprites;
		/// <summary>
		/// 评分标准英雄
		/// </summary>
		[Required][RefID(dict=typeof(ConfHero))]
		public int standard_hero_id = 14;
		/// <summary>
		/// 装备评分系数
		/// </summary>
		[Optional]
		public float equipment_score_factor = 1.0f;
		/// <summary>
		/// 宝石评分系数
		/// </summary>
		[Optional]
		public float gem_score_factor = 1.0f;
		
	}
}
