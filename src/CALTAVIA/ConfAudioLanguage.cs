/*
 * Links an audio language id to a file suffix and a wwiseLanguage string.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA {
	[Serializable]
	[XmlType("audiolanguage")]
	public class ConfAudioLanguage {
		[ID]
		public int id;
		public string fileSuffix;
		public string wwiseLanguage;
	}
}
