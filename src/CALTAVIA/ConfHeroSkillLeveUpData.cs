/*
 * Holds one skill level number and its cost list, exposed through read-only properties over public
 * serialized fields.
 */
namespace CALTAVIA
{
	using System;
	using System.Xml.Serialization;
	using UnityEngine;


	/// <summary>
	/// HeroSkillLeveUpData
	/// </summary>
	[global::System.Serializable]
	[global::System.Xml.Serialization.XmlType("heroskillleveupdata")]
	public class ConfHeroSkillLeveUpData
	{
	    
		[Required]
		public int level;
		public int Level { get { return level; }}
		
		[Required]
		public ConfCost[] costs;
		/// <summary>
		/// A null costs array yields the shared empty DummyCost, so callers can loop without
		/// checking for null.
		/// </summary>
		public ConfCost[] Costs { get { return costs ?? DummyCost; } }
		static readonly ConfCost[] DummyCost = new ConfCost[0];
	}
}
