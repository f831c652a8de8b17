/*
 * Encodes AI target data as a presence flag, the filter-strategy enum as Int32, the master flag, a
 * nested object-data record and the useContext flag.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AITargetDataSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AITargetData)o);
		}

		#endregion

		public static Metadata.AITargetData Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AITargetData();
			d.filterStrategy = (Metadata.TargetFilterStrategy)o.ReadInt32();
			d.master = o.ReadBoolean();
			// The nested target sits between two booleans, so Read and Write must both call
			// ObjectDataSerializer at this exact point or every later byte shifts.
			d.target = ObjectDataSerializer.Read(o);
			d.useContext = o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AITargetData d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write((int)d.filterStrategy);
			o.Write(d.master);
			ObjectDataSerializer.Write(o,d.target);
			o.Write(d.useContext);
		}
	}
}
