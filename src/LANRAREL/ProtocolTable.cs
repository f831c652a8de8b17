using System.IO;
using System.Xml.Serialization;
using CALTAVIA;
using LANRAREL.Common;

namespace LANRAREL
{
	/// <summary>
	/// Makes the protocol classes usable: registers them (ProtocolList, DataList) once and hands the
	/// protocol table, the XML form of ConfProtocols (gamedata/protocols.xml), to
	/// ProtocolAndDataManager.
	/// </summary>
	public static class ProtocolTable
	{
		private static bool registered;

		public static void Load(string file)
		{
			lock (typeof(ProtocolTable))
			{
				if (!registered)
				{
					ProtocolList.RegisterProtocols();
					DataList.RegisterDatas();
					registered = true;
				}
				using (FileStream s = File.OpenRead(file))
				{
					ConfProtocols confs = (ConfProtocols)new XmlSerializer(typeof(ConfProtocols)).Deserialize(s);
					ProtocolAndDataManager.Instance.InitProtocols(confs.protocol, confs.protocoldata);
				}
			}
		}
	}
}
