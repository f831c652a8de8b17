/*
 * Converts a ConfUIPreload record to and from a binary stream as a presence flag followed by nine
 * arrays in three groups: peak_pvp, pve and pvp. Each group holds two string arrays and then one
 * CmdID array, handled by ArrayStringSerializer and ArrayCmdIDSerializer. A field moved to a
 * different place in only one method would hand one serializer bytes written by the other.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfUIPreloadSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfUIPreload)o);
		 }
		public static ConfUIPreload Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfUIPreload();

			d.peak_pvp_directly_used_bundles = ArrayStringSerializer.Read(o);
			d.peak_pvp_protential_used_bundles = ArrayStringSerializer.Read(o);
			d.peak_pvp_used_cmdids = ArrayCmdIDSerializer.Read(o);
			d.pve_directly_used_bundles = ArrayStringSerializer.Read(o);
			d.pve_protential_used_bundles = ArrayStringSerializer.Read(o);
			d.pve_used_cmdids = ArrayCmdIDSerializer.Read(o);
			d.pvp_directly_used_bundles = ArrayStringSerializer.Read(o);
			d.pvp_protential_used_bundles = ArrayStringSerializer.Read(o);
			d.pvp_used_cmdids = ArrayCmdIDSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfUIPreload d)
		{
			// A present record passes all nine arrays on as they are, so how a null array is
			// stored is left to the array serializers.
			o.Write((d != null));
			if (d == null)
				return;
			ArrayStringSerializer.Write(o, d.peak_pvp_directly_used_bundles);
			ArrayStringSerializer.Write(o, d.peak_pvp_protential_used_bundles);
			ArrayCmdIDSerializer.Write(o, d.peak_pvp_used_cmdids);
			ArrayStringSerializer.Write(o, d.pve_directly_used_bundles);
			ArrayStringSerializer.Write(o, d.pve_protential_used_bundles);
			ArrayCmdIDSerializer.Write(o, d.pve_used_cmdids);
			ArrayStringSerializer.Write(o, d.pvp_directly_used_bundles);
			ArrayStringSerializer.Write(o, d.pvp_protential_used_bundles);
			ArrayCmdIDSerializer.Write(o, d.pvp_used_cmdids);
		}
		
	}
}
