/*
 * A world map monster: its model bundle, its action names and a transform index.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("worldmapmonster")]
	public class ConfWorldMapMonster
	{
		[ID]
		public int           id;
		[Bundle]
		public string        model;
		public string[]      actions;
		public int           transform_index;
	}
}
