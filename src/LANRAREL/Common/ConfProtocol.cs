using System;
using System.Xml.Serialization;

namespace LANRAREL.Common
{
	/// <summary>
	/// One entry of the protocol table: a record type, its name and its fields in wire order.
	/// </summary>
	[XmlType("protocol.data")]
	[Serializable]
	public class ConfProtocolData
	{
		public string name;
		public int type;
		public ProtocolVar[] vars = new ProtocolVar[0];
	}

	/// <summary>
	/// A protocol entry also gives the largest size the protocol may have.
	/// </summary>
	[XmlType("protocol")]
	[Serializable]
	public class ConfProtocol : ConfProtocolData
	{
		public int maxsize;
	}
}
