/*
 * Reads and writes a ConfBugReport as a presence flag, two dates carried as 64-bit numbers and an
 * Int32 bug type.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfBugReportSerializer  :  IConfigSerializer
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
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfBugReport)o);
		}		public static ConfBugReport Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfBugReport a = new ConfBugReport();
			// Dates are stored as the Int64 that TimeUtil.DateToCTime produces in Write and are
			// turned back with TimeUtil.CTimeToDate. A round trip is therefore exact only if those
			// two conversions undo each other.
			a.begin_time = TimeUtil.CTimeToDate(o.ReadInt64());
			a.end_time = TimeUtil.CTimeToDate(o.ReadInt64());
			a.type = (BugType)o.ReadInt32();
			return a;
		}		public static void Write(BinaryWriter o, ConfBugReport d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(TimeUtil.DateToCTime(d.begin_time));
			o.Write(TimeUtil.DateToCTime(d.end_time));
			o.Write((int)d.type);
		}
	}
}
