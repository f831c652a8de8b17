/*
 * One augite star step: the team attributes it adds and the costs to reach it.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
	[Serializable]
	[XmlType("augitestar")]
	public class ConfAugiteStar {
		[ID]
		public int id;
		public ConfCommonAttrSetPack[] add_team_attrs;
		public ConfCost[] costs;
	}
}
