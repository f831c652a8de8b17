/*
 * Advent settings whose fields default to 6, 109 and 1004 when the XML leaves them out.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable, XmlType("eidolonadventconst")]
	public class ConfEidolonAdventConst
	{
		[Optional]
		public int piece_count = 6;

		[Optional]
		public int finish_at_stage = 109;

		[Optional]
		public int eidolon_id = 1004;
    }
}
