// Stand-in for the game's server: the console program. It reads the address the client connects
// to (gamedata/gameserver.xml) and the protocol table, then serves on 127.0.0.1 until stopped; beside
// it, on the file port of the same setting, the plain files of gamedata/fileserver (FileServer); lines typed on its
// console go to Server.ReadTypedLines.
using System;
using System.IO;
using System.Xml;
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
			int fileport = ReadFilePort(Path.Combine(data, "gameserver.xml"));
			new FileServer(Path.Combine(data, "fileserver")).Start(fileport);
			Console.WriteLine("file server stand-in on 127.0.0.1:{0}", fileport);
			new System.Threading.Thread(() => server.ReadTypedLines(Console.In)) { IsBackground = true }.Start();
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

		/// <summary>
		/// The file server's port: &lt;fileport&gt; beside the game server's &lt;port&gt;.
		/// </summary>
		public static int ReadFilePort(string file)
		{
			var doc = new XmlDocument();
			doc.Load(file);
			return int.Parse(doc.SelectSingleNode("/address/fileport").InnerText);
		}
	}
}
