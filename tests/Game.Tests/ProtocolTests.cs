/*
 * Round-trips protocol classes through OctetsStream and checks the wire layout that the loaded
 * protocol table gives them. The table is read once per process from gamedata/protocols.xml under
 * the root, found by walking up from the test binaries. The static constructor loads it, and
 * LoadTable is internal so other test classes can ensure it is loaded. LoginReply builds one
 * filled message that both the round-trip test and the truncation test use.
 */
using System;
using System.IO;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
using Xunit;

namespace Game.Tests
{
	[Collection("protocol")]
	public class ProtocolTests
	{
		/// <summary>
		/// Static field initialisers run before the static constructor body, so Root is set by the
		/// time LoadTable uses it.
		/// </summary>
		internal static readonly string Root = FindRoot();
		private static bool loaded;

		static ProtocolTests()
		{
			LoadTable();
		}

		internal static void LoadTable()
		{
			lock (typeof(ProtocolTests))
			{
				// The flag is checked under the lock, so concurrent callers load the table at most
				// once.
				if (!loaded)
					ProtocolTable.Load(Path.Combine(Root, "gamedata", "protocols.xml"));
				loaded = true;
			}
		}

		private static string FindRoot()
		{
			string dir = AppContext.BaseDirectory;
			// If no parent directory has gamedata/StreamingAssets, GetDirectoryName eventually
			// returns null and Path.Combine throws, so the type fails to initialise.
			while (!Directory.Exists(Path.Combine(dir, "gamedata", "StreamingAssets")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}

		private static Login_Re LoginReply()
		{
			var p = new Login_Re { serverBornTime = 1700000000000L, userid = 42, roleid = -7 };
			p.roledata.rolebase.roleid = -7;
			// The role name holds non-ASCII characters, the bag's online_time and the equipment's
			// sum_money are beyond 32 bits, and the raw data includes bytes 0 and 255.
			p.roledata.rolebase.rolename = "Ünïcode 名字";
			p.roledata.rolebase.is_gm = true;
			var bag = new GRoleBag { type = 1, unlockcount = 30, online_time = 1L << 40 };
			bag.gItems.Add(new GItem { uuid = 1, itemid = 1001, count = 5 });
			bag.gItems.Add(new GItem { uuid = 2, itemid = 2002, count = 1, data = new GItemDataEquipment { strengthen_level = 3, sum_money = 99999999999L } });
			p.roledata.rolebags.Add(bag);
			p.roledata.equipment_slots.Add(1, 2);
			p.data = Octets.wrap(new byte[] { 0, 255, 128 });
			return p;
		}

		[Fact]
		public void LoginReply_WithRoleBagsAndItems_MarshalsAndUnmarshalsBackEqual()
		{
			var p = LoginReply();
			var os = p.marshal(new OctetsStream());

			var q = new Login_Re();
			q.unmarshal(new OctetsStream(os));

			// ToString compares the whole message. The two checks after it pin the 64-bit field
			// and show that an item sent without data comes back with null data.
			Assert.Equal(p.ToString(), q.ToString());
			var item = q.roledata.rolebags[0].gItems[1];
			Assert.Equal(99999999999L, ((GItemDataEquipment)item.data).sum_money);
			Assert.Null(q.roledata.rolebags[0].gItems[0].data);
		}

		[Fact]
		public void TruncatedStream_RaisesMarshalException()
		{
			var bytes = LoginReply().marshal(new OctetsStream()).getBytes();
			// Prefixes of 0, 7, 14 and more bytes stay short of the full message, so every one of
			// them ends mid-field and must throw.
			for (int n = 0; n < bytes.Length; n += 7)
			{
				var part = new OctetsStream(Octets.wrap(bytes, n));
				Assert.Throws<MarshalException>(() => new Login_Re().unmarshal(part));
			}
		}

		[Fact]
		public void Frame_CarriesTypeAndSerial_AndPicksTheRegisteredClass()
		{
			// protocol 10 is ClientAsk, data type 10 is GRoleBag: the protocol's own entry is used
			var ask = new ClientAsk { platform = "desktop", version = "1.0" };
			ask.SetSerial(-3);
			var os = new OctetsStream().marshal((LANRAREL.IO.Protocol)ask);

			var p = new OctetsStream(os).unmarshal_Protocol();

			Assert.Equal(-3, p.GetSerial());
			Assert.Equal(ask.ToString(), Assert.IsType<ClientAsk>(p).ToString());
		}

		[Fact]
		public void Compact_Numbers_RoundTripAtEachWidthBoundary()
		{
			// Each pair such as 0x7f and 0x80 sits on either side of a point where the compact
			// encoding grows a byte. The signed list adds -1, the extremes and 0x40000000.
			uint[] us = { 0, 0x7f, 0x80, 0x3fff, 0x4000, 0x1fffffff, 0x20000000, uint.MaxValue };
			int[] ss = { 0, -1, 1, int.MinValue, int.MaxValue, 0x40000000 };
			var os = new OctetsStream();
			foreach (var u in us)
				os.compact_uint32(u);
			foreach (var s in ss)
				os.compact_sint32(s);
			foreach (var u in us)
				Assert.Equal(u, os.uncompact_uint32());
			foreach (var s in ss)
				Assert.Equal(s, os.uncompact_sint32());
			// Everything is read back in write order, and eos shows no byte is left over.
			Assert.True(os.eos());
		}

		[Fact]
		public void FieldTheClassDoesNotKnow_IsWrittenEmptyAndSkipped()
		{
			var conf = ProtocolAndDataManager.Instance.GetConfProtocol("Login");
			var vars = conf.vars;
			var extra = new ProtocolVar { name = "later", field = new ProtocolComplexType { type = (int)ProtocolFieldType.List, list_elem_type = new ProtocolComplexType { type = (int)ProtocolFieldType.String } } };
			// The shared Login entry is swapped for an unknown list field followed by the class's
			// first field. finally puts the original back for other tests.
			conf.vars = new[] { extra, vars[0] };
			try
			{
				var os = new Login { force = 1 }.marshal(new OctetsStream());
				var tail = new OctetsStream();
				// The tail holds a two-element string list for the unknown field, then the int 1
				// for force. The unmarshal skips the list, reads force and ends exactly at the end
				// of the stream.
				tail.compact_uint32(2).marshal("a").marshal("b").marshal(1);
				var q = new Login();
				q.unmarshal(tail);
				Assert.Equal(1, q.force);
				Assert.True(tail.eos());
				// Marshalling writes the unknown list as an empty count byte 0, then force as the
				// four bytes 0, 0, 0, 1.
				Assert.Equal(new byte[] { 0, 0, 0, 0, 1 }, os.getBytes());
			}
			finally
			{
				conf.vars = vars;
			}
		}
	}
}
