/*
 * Defines a set of message classes derived from LANRAREL.IO.Protocol, each with a fixed type
 * number, that write their fields to an OctetsStream, read them back and render them as text.
 * MarshalField and UnmarshalField pick a field by its name string, act only on names they
 * recognize and return true for those, and return false for any other name without touching the
 * stream. Each list field is written as a compact uint32 count followed by its elements in index
 * order, and a null list is written as a count of 0. A null list therefore arrives at the reader
 * as an empty list. AppendTo writes the type, the serial and then each field, in the shape
 * {Name:{type:…,serial:…,field:…}}.
 */
using LANRAREL.IO;
using System;
using System.Text;
using System.Collections.Generic;

using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class PlayerAround : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18900;

		/// <summary>
		/// Starts as an empty list rather than null, so a new message marshals a count of 0 and
		/// AppendTo prints [] for it.
		/// </summary>
		public List<GPlayer> players = new List<GPlayer>();

		public PlayerAround() : base(PROTOCOL_TYPE, 4096) { }
	
		/// <summary>
		/// Only "players" is handled here; for every other name nothing is written and false is
		/// returned.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "players") {
				if (players != null) {
					// The count goes first so the reader knows how many elements follow; for
					// example, three players write 3 and then three GPlayer encodings.
					__os__.compact_uint32((uint)players.Count);
					for (int __i1__ = 0; __i1__ < players.Count; ++__i1__) {
						__os__.marshal(players[__i1__]);
					}
				} else {
					// A null list is encoded exactly like an empty one, so after a round trip the
					// receiver holds an empty list, not null.
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "players") {
				// Reads the count that MarshalField wrote, and the new list is presized to that
				// count. A count above int.MaxValue turns negative in the (int) cast, and the List
				// constructor then throws ArgumentOutOfRangeException.
				uint __vsize1__ = __os__.uncompact_uint32();
				players = new List<GPlayer>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					// Each element gets a fresh GPlayer that is passed to unmarshal, and the
					// object returned, cast back, is the one added to the list.
					GPlayer __elem1__ = new GPlayer();
					__elem1__ = (GPlayer)__os__.unmarshal(__elem1__);
					players.Add(__elem1__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Unlike the wire form, this text separates the two cases: a null list prints as null
			// and an empty one prints as [].
			sb.Append("{PlayerAround:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",players:");
			if (players != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < players.Count; ++__i1__) {
					// A comma goes before every element except the first, so two players render as
					// [a,b] with no trailing comma.
					if (__i1__ > 0) sb.Append(',');
					sb.AppendEx(players[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Carries a single int. It is written with the int overload of marshal and read with
	/// unmarshal_int, and the two calls must stay matched in type so the reader consumes exactly
	/// what the writer produced.
	/// </summary>
	public class PlayerEnterBattle : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18906;

		public int dungeonId = 0;

		public PlayerEnterBattle() : base(PROTOCOL_TYPE, 1024) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				__os__.marshal(dungeonId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerEnterBattle:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Uses the same count-then-elements list layout as PlayerAround, with GPlayerInfo elements,
	/// and passes 10240000 to the base where PlayerAround passes 4096.
	/// </summary>
	public class PlayerInfoNotify : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18907;

		public List<GPlayerInfo> playerInfoList = new List<GPlayerInfo>();

		public PlayerInfoNotify() : base(PROTOCOL_TYPE, 10240000) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerInfoList") {
				if (playerInfoList != null) {
					__os__.compact_uint32((uint)playerInfoList.Count);
					for (int __i1__ = 0; __i1__ < playerInfoList.Count; ++__i1__) {
						__os__.marshal(playerInfoList[__i1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerInfoList") {
				uint __vsize1__ = __os__.uncompact_uint32();
				playerInfoList = new List<GPlayerInfo>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					GPlayerInfo __elem1__ = new GPlayerInfo();
					__elem1__ = (GPlayerInfo)__os__.unmarshal(__elem1__);
					playerInfoList.Add(__elem1__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerInfoNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",playerInfoList:");
			if (playerInfoList != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < playerInfoList.Count; ++__i1__) {
					if (__i1__ > 0) sb.Append(',');
					sb.AppendEx(playerInfoList[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Identical in layout to PlayerEnterBattle; it differs only in its type number, 18911, and in
	/// the name that AppendTo prints.
	/// </summary>
	public class PlayerLeaveBattle : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18911;

		public int dungeonId = 0;

		public PlayerLeaveBattle() : base(PROTOCOL_TYPE, 1024) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				__os__.marshal(dungeonId);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "dungeonId") {
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerLeaveBattle:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Its list holds plain long values instead of message objects, so no element instances are
	/// created while reading.
	/// </summary>
	public class PlayerLeaveNotify : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18910;

		public List<long> playerList = new List<long>();

		public PlayerLeaveNotify() : base(PROTOCOL_TYPE, 10240000) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerList") {
				if (playerList != null) {
					__os__.compact_uint32((uint)playerList.Count);
					for (int __i1__ = 0; __i1__ < playerList.Count; ++__i1__) {
						__os__.marshal(playerList[__i1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerList") {
				uint __vsize1__ = __os__.uncompact_uint32();
				playerList = new List<long>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					long __elem1__ = 0;
					// Each element is read with unmarshal_long, which matches the long overload of
					// marshal used in MarshalField.
					__elem1__ = __os__.unmarshal_long();
					playerList.Add(__elem1__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerLeaveNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",playerList:");
			if (playerList != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < playerList.Count; ++__i1__) {
					if (__i1__ > 0) sb.Append(',');
					// Longs are appended with the ordinary StringBuilder.Append rather than
					// AppendEx, so a list of 5 and 7 prints as [5,7].
					sb.Append(playerList[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Carries one long, roleid, written with marshal(long) and read with unmarshal_long; the base
	/// is given 32.
	/// </summary>
	public class PlayerMark : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18902;

		public long roleid = 0;

		public PlayerMark() : base(PROTOCOL_TYPE, 32) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleid") {
				__os__.marshal(roleid);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleid") {
				roleid = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerMark:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleid:").Append(roleid);
			sb.Append("}}");
			return sb;
		}
	}

	public class PlayerMove : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18901;

		public int scene = 0;
		public GPosition position = new GPosition();

		public PlayerMove() : base(PROTOCOL_TYPE, 128) { }
	
		/// <summary>
		/// Two fields, handled in separate branches. Which of the two is written first depends on
		/// the order in which field names are supplied.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "scene") {
				__os__.marshal(scene);
				return true;
			}
			else if (fieldName == "position") {
				__os__.marshal(position);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "scene") {
				scene = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "position") {
				// The current position instance is passed to unmarshal, and the object it returns
				// replaces the field.
				position = (GPosition)__os__.unmarshal(position);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerMove:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",scene:").Append(scene);
			sb.Append(",position:").AppendEx(position);
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Uses the same list layout as PlayerInfoNotify, with GPlayerPosition elements.
	/// </summary>
	public class PlayerPositionNotify : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18908;

		public List<GPlayerPosition> playerPositionList = new List<GPlayerPosition>();

		public PlayerPositionNotify() : base(PROTOCOL_TYPE, 10240000) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerPositionList") {
				if (playerPositionList != null) {
					__os__.compact_uint32((uint)playerPositionList.Count);
					for (int __i1__ = 0; __i1__ < playerPositionList.Count; ++__i1__) {
						__os__.marshal(playerPositionList[__i1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerPositionList") {
				uint __vsize1__ = __os__.uncompact_uint32();
				playerPositionList = new List<GPlayerPosition>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					GPlayerPosition __elem1__ = new GPlayerPosition();
					__elem1__ = (GPlayerPosition)__os__.unmarshal(__elem1__);
					playerPositionList.Add(__elem1__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerPositionNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",playerPositionList:");
			if (playerPositionList != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < playerPositionList.Count; ++__i1__) {
					if (__i1__ > 0) sb.Append(',');
					sb.AppendEx(playerPositionList[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Uses the same list layout as PlayerInfoNotify, with GPlayerStatus elements.
	/// </summary>
	public class PlayerStatusNotify : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 18909;

		public List<GPlayerStatus> playerStatusList = new List<GPlayerStatus>();

		public PlayerStatusNotify() : base(PROTOCOL_TYPE, 10240000) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerStatusList") {
				if (playerStatusList != null) {
					__os__.compact_uint32((uint)playerStatusList.Count);
					for (int __i1__ = 0; __i1__ < playerStatusList.Count; ++__i1__) {
						__os__.marshal(playerStatusList[__i1__]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "playerStatusList") {
				uint __vsize1__ = __os__.uncompact_uint32();
				playerStatusList = new List<GPlayerStatus>((int)__vsize1__);
				for (uint __i1__ = 0; __i1__ < __vsize1__; __i1__++) {
					GPlayerStatus __elem1__ = new GPlayerStatus();
					__elem1__ = (GPlayerStatus)__os__.unmarshal(__elem1__);
					playerStatusList.Add(__elem1__);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlayerStatusNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",playerStatusList:");
			if (playerStatusList != null) {
				sb.Append('[');
				for (int __i1__ = 0; __i1__ < playerStatusList.Count; ++__i1__) {
					if (__i1__ > 0) sb.Append(',');
					sb.AppendEx(playerStatusList[__i1__]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}

	/// <summary>
	/// Has no fields of its own: both field handlers return false for every name, and AppendTo
	/// prints only the type and serial, e.g. {PlunderLoseRecordsGet:{type:19108,serial:N}}.
	/// </summary>
	public class PlunderLoseRecordsGet : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 19108;


		public PlunderLoseRecordsGet() : base(PROTOCOL_TYPE, 32) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PlunderLoseRecordsGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}

}
