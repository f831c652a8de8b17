/*
 * Serializes ConfServerConst as a presence flag followed by four strings, two 64-bit integers and
 * one 32-bit integer, interleaved in the field order below. Read must consume each width in the
 * same position where Write emits it.
 */
using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 Write (writer, (ConfServerConst)o);
		}
		
		public static ConfServerConst Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfServerConst();
			d.defaultLastLoginServerIcon = StringSerializer.Read(o);
			// This is read as Int64, eight bytes, matching the long overload that Write picks for
			// this field; reading it as Int32 would shift every later field.
			d.downloadLastLoginServerCD = o.ReadInt64();
			d.log_server_url = StringSerializer.Read(o);
			d.ntpSyncTimeout = o.ReadInt64();
			d.overrideProtocolVersion = StringSerializer.Read(o);
			d.server_zone_length = o.ReadInt32();
			d.voice_server_url = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfServerConst d)
		{
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.defaultLastLoginServerIcon);
			o.Write (d.downloadLastLoginServerCD);
			StringSerializer.Write(o, d.log_server_url);
			o.Write (d.ntpSyncTimeout);
			StringSerializer.Write(o, d.overrideProtocolVersion);
			o.Write (d.server_zone_length);
			StringSerializer.Write(o, d.voice_server_url);
		}
	}
}
