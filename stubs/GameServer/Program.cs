// Stand-in for the game's server: the console program. It reads the address the client connects
// to (gamedata/gameserver.xml) and the protocol table, then serves on 127.0.0.1 until stopped.
using System;
using System.IO;
using System.Xml.Serialization;
using CALTAVIA;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = args.Length > 0 ? args[0] : "gamedata";
			ConfRandomServer address = ReadAddress(Path.Combine(data, "gameserver.xml"));
			LANRAREL.ProtocolTable.Load(Path.Combine(data, "protocols.xml"));
			var server = new Server { Data = data };
			server.Start(address.port);
			Console.WriteLine("game server stand-in on 127.0.0.1:{0}", server.Port);
			server.Wait();
			return 0;
		}

		/// <summary>
		/// The address the client takes from the same file (ConfRandomServer in XML).
		/// </summary>
		public static ConfRandomServer ReadAddress(string file)
		{
			using (FileStream s = File.OpenRead(file))
			{
				return (ConfRandomServer)new XmlSerializer(typeof(ConfRandomServer)).Deserialize(s);
			}
		}
	}
}
