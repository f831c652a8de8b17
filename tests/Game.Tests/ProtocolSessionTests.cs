using System;
using System.Diagnostics;
using CALTAVIA;
using LANRAREL.Common.Security;
using LANRAREL.IO;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	[Collection("protocol")]
	public class ProtocolSessionTests
	{
		static ProtocolSessionTests()
		{
			ProtocolTests.LoadTable();
		}

		private static GameLinker.Event Next(GameLinker.Event.Type type)
		{
			var clock = Stopwatch.StartNew();
			while (clock.ElapsedMilliseconds < 5000)
			{
				GameLinker.Event e;
				if (GameLinker.Instance.Fetch(out e))
				{
					if (e.type == type)
						return e;
					Assert.True(GameLinker.Event.Type.Protocol == e.type, e.type + " " + e.closeCode);
				}
				else
					System.Threading.Thread.Sleep(5);
			}
			throw new TimeoutException("no " + type + " from the link");
		}

		private static T Answer<T>(Protocol request) where T : Protocol
		{
			Assert.True(GameLinker.Instance.Send(request));
			var p = Next(GameLinker.Event.Type.Protocol).protocol;
			Assert.Equal(request.GetSerial(), p.GetSerial());
			return Assert.IsType<T>(p);
		}

		[Fact]
		public void ClientLink_HandshakesLogsInCreatesARoleAndEntersWithIt()
		{
			var server = new GameServer.Server();
			server.Start(0);
			var address = GameServer.Program.ReadAddress(System.IO.Path.Combine(ProtocolTests.Root, "gamedata", "gameserver.xml"));
			try
			{
				GameLinker.Instance.Open(address.ip, server.Port);
				Next(GameLinker.Event.Type.Connected);
				Assert.Equal(GameLinker.LinkState.Connected, GameLinker.Instance.Status);

				var challenge = Answer<Challenge>(new ClientAsk { platform = "desktop" });
				string secret = "<COMMON_KEY>" + "client-1" + challenge.nonce;
				var key = Answer<KeyExchange>(new Response { uuid = "client-1", response = PasswordHash.CreateHash(secret) });
				GameLinker.Instance.SetOSecurity(Security.Type.CompressArc4, MD5Hash.Digest(secret + key.key));
				var mine = new KeyExchange { key = "00ff00ff" };
				GameLinker.Instance.SetISecurity(Security.Type.DecompressArc4, MD5Hash.Digest(secret + mine.key));
				Assert.True(GameLinker.Instance.Send(mine));
				var online = Assert.IsType<OnlineAnnounce>(Next(GameLinker.Event.Type.Protocol).protocol);
				Assert.Equal(0, online.roleid);
				Assert.Equal(OnlineAnnounce.PROTO_CHECKSUM.ToString(), online.versions["PROTO_CHECKSUM"]);

				var login = new Login();
				login.SetSerial(7);
				Assert.Equal(0, Answer<Login_Re>(login).roleid);

				var create = new RoleCreate { rolename = "Tester", face_id = 3 };
				create.SetSerial(8);
				long roleid = Answer<RoleCreate_Re>(create).roleid;
				Assert.NotEqual(0, roleid);
				create.SetSerial(9);
				Assert.Equal(GameServer.Server.RetcodeNameTaken, Answer<RoleCreate_Re>(create).retcode);

				login.SetSerial(10);
				var entered = Answer<Login_Re>(login);
				Assert.Equal(roleid, entered.roleid);
				Assert.Equal("Tester", entered.roledata.rolebase.rolename);
				Assert.Equal(3, entered.roledata.rolesurface.face_id);
				Assert.Single(entered.roledata.rolebags);

				GameLinker.Instance.Close();
				Next(GameLinker.Event.Type.Close);
				Assert.Equal(GameLinker.LinkState.Closed, GameLinker.Instance.Status);
			}
			finally
			{
				GameLinker.Instance.Close();
				server.Stop();
			}
		}
	}
}
