/*
 * A record read from XML and keyed by id that ties a module to a graphics path, with a flag that
 * defaults to false.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("systemicongfx")]
	[Serializable]
	public class ConfSystemIconGfx
	{
		[ID]
		public int id;
		public ModuleName module;
		public string gfxpath;
		[Optional]
		public bool activewithreddot = false;
	}
}
