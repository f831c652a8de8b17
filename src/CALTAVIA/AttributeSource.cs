/*
 * Integer ids for the sources an attribute bonus can come from. The thousands digit of each id
 * matches its bracketed group: 1 is basic, 2 extra, 3 bond and equipment growth, 4 troop, 5
 * assist. For example, 3017 / 1000 = 3 places EquipmentAlchemy in the bond group. These are const
 * ints rather than an enum, so the compiler copies their values into any code that uses them.
 */
namespace CALTAVIA
{
	public static class AttributeSource
	{
    	public const int HeroBasic = 1001; //【基础】英雄基础属性
		public const int Captain = 1002; //【基础】队长等级属性
		public const int Robot = 1003; //【基础】机器人属性
		
		public const int Title = 2001; //【额外】称号获得
		public const int HeroAwakenMainHeroBuff = 2002; //【额外】英雄觉醒主角Buff 
		public const int HeroFashionBasic = 2003; //【额外】英雄时装基础属性
		public const int HeroFashionStrengthen = 2004; //【额外】英雄时装强化(投缘)属性
		
		public const int HeroRelations = 3001; //【羁绊】英雄羁绊
		public const int SkillRelations = 3002; //【羁绊】技能羁绊
		public const int EquipmentRelations = 3003; //【羁绊】装备羁绊
		public const int TreasureRelations = 3004; //【羁绊】英雄宝物羁绊
		/// <summary>
		/// Basic equipment stats count as a bond source (3005), not a basic one.
		/// </summary>
		public const int EquipmentBasic = 3005; //【羁绊】紫装以上装备基础属性
		public const int EquipmentStrengthen = 3006; //【羁绊】装备强化
		public const int EquipmentRefine = 3007; //【羁绊】装备精炼
		public const int EquipmentResonance = 3008; //【羁绊】装备共鸣
		public const int EquipmentSuit = 3009; //【羁绊】紫装以上装备展示的装备套装
		public const int TreasureStrengthen = 3010; //【羁绊】英雄宝物强化
		public const int TreasureRefine = 3011; //【羁绊】英雄宝物精炼
		public const int TreasureResonance = 3012; //【羁绊】英雄宝物共鸣
		public const int GemStrengthen = 3013; //【羁绊】宝石强化
		public const int GemResonance = 3014; //【羁绊】宝石共鸣
		public const int GemSuit = 3015; //【羁绊】宝石套装
		public const int GemRelations = 3016; //【羁绊】宝石星群
		/// <summary>
		/// EquipmentAlchemy is appended at 3017 after the gem entries rather than beside the other
		/// equipment ids.
		/// </summary>
		public const int EquipmentAlchemy = 3017; //【羁绊】装备炼金（洗练）
		
		public const int TroopSkillAttribute = 4001; //【编队】编队技能效果
		public const int TroopAssistResonance = 4002; //【编队】编队守护共鸣效果
		public const int HeroGradeTroopAura = 4003; //【编队】英雄品阶光环加成
		public const int CaptainPrestige = 4004; //【编队】声望属性加成
		public const int HeroAwakenTroopBuff = 4005; //【编队】英雄觉醒编队Buff
		public const int Eidolons = 4006; //【编队】幻兽相性加成
		public const int FactionResearch = 4007; //【编队】门派研究属性
		public const int HeroFashionSuites = 4008; //【编队】英雄时装套装属性
		public const int EidolonCouples = 4009; //【编队】幻兽伙伴效果

		public const int AssistSkillAttribute = 5001; //【守护】守护技能效果
		public const int HeroGradeAssistAura = 5002; //【守护】英雄品阶守护加成
	}
}
