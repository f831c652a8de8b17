/*
 * Holds localized sentences and a bgvs array for one friendly value.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("dialogue")]
	public class ConfLuhanWhisper
	{
		public int   friendly;
		[Locale]
		public string[] sentences;
		public string[] bgvs;
	}
}
