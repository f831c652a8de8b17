/*
 * Lists couple gender pairings, which XML serialization names coupletype.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA {
	[Serializable]
	[XmlTypeAttribute("coupletype")]
	public enum CoupleType
	{
		/// <summary>
		/// MaleFemale is 0, the default value.
		/// </summary>
		MaleFemale,
		MaleMale,
		FemaleFemale
	}
}
