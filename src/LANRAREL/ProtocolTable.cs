using System.IO;
using System.Xml.Serialization;
using CALTAVIA;
using LANRAREL.Common;

namespace LANRAREL
{
	/// <summary>
	/// Makes the protocol classes usable: registers them (ProtocolList, DataList) once (NetworkMan.OnInit in the client) and hands the
	/// protocol table, the XML form of ConfProtocols (gamedata/protocols.xml), to
	/// ProtocolAndDataManager.
	/// </summary>
	public static class ProtocolTable
	{
		private static bool registered;

		/// <summary>
		/// The protocol and data classes, registered once a process (a second registration throws).
		/// </summary>
		public static void Register()
		{
			lock (typeof(ProtocolTable))
			{
				if (!registered)
				{
					ProtocolList.RegisterProtocols();
					DataList.RegisterDatas();
					registered = true;
				}
			}
		}

		public static void Load(string file)
		{
			lock (typeof(ProtocolTable))
			{
				Register();
				using (FileStream s = File.OpenRead(file))
				{
					ConfProtocols confs = (ConfProtocols)new XmlSerializer(typeof(ConfProtocols)).Deserialize(s);
					ProtocolAndDataManager.Instance.InitProtocols(confs.protocol, confs.protocoldata);
				}
			}
		}
	}
}
