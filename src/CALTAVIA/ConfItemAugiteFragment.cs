/*
 * Item subtype tying a fragment to a ConfAugite entry with a compose count.
 */
using System.Xml.Serialization;
using System;

namespace CALTAVIA {
	[Serializable]
	[XmlType("itemaugitefragment")]
	public class ConfItemAugiteFragment : ConfItem {
		[RefID(dict = typeof(ConfAugite))]
		public int augite_id;
		public int compose_count;
	}
}
