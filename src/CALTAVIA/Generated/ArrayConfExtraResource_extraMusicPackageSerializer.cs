/*
 * Binary round trip for ConfExtraResource.extraMusicPackage arrays: a presence bool, an Int32
 * count, then each package through ConfExtraResource_extraMusicPackageSerializer. Read takes
 * fields in the order Write produces them. A null array stores only false and returns as null; an
 * empty array stores true and 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfExtraResource_extraMusicPackageSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExtraResource.extraMusicPackage[])o);
		}

		public static ConfExtraResource.extraMusicPackage[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfExtraResource.extraMusicPackage[n];
			for (int i = 0; i < n; ++i) d[i] = ConfExtraResource_extraMusicPackageSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfExtraResource.extraMusicPackage[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfExtraResource_extraMusicPackageSerializer.Write(o, d[i]);
		}
	}
}
