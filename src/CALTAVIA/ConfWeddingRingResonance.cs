/*
 * A row read from XML that pairs a ring level sum with a set of attribute packs.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("weddingringresonance")]
	[Serializable]
	public class ConfWeddingRingResonance
	{
		public int level_sum;
		public ConfCommonAttrSetPack[] attrs;
	}
}
