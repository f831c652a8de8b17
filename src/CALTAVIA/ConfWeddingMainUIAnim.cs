/*
 * A row read from XML that pairs a left and a right animation name with one couple type.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("weddingmainuianim")]
	[Serializable]
	public class ConfWeddingMainUIAnim
	{
		public CoupleType type;
		public string left_anim_name;
		public string right_anim_name;
	}
}
