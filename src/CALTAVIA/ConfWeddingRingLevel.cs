/*
 * A ring level row read from XML: its experience value, role level and attribute packs.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("weddingringlevel")]
	[Serializable]
	public class ConfWeddingRingLevel
	{
		public int exp;
		public int role_level;
		public ConfCommonAttrSetPack[] attrs;
	}
}
