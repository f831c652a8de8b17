/*
 * Web navigator settings read from XML: a start URL, per-platform flags for opening internally,
 * and a minimum client version with a default.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	[XmlTypeAttribute("webnavigatorconst")]
	[Serializable]
	public class ConfWebNavigatorConst
	{
		public string start_url;
		public bool android_open_internal;
		public bool ios_open_internal;
		public string min_client_version = "1.8.0";
	}
}
