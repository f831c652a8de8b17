/*
 * Persists two offsets, position and rotation, each through FFVector3Serializer, behind the usual
 * presence flag.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AdvancePresentDataSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AdvancePresentData)o);
		}

		#endregion

		public static Metadata.AdvancePresentData Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AdvancePresentData();
			// Both offsets use the same serializer, so swapping these two lines would silently
			// exchange position and rotation in loaded data instead of failing.
			d.OffsetPosition = FFVector3Serializer.Read(o);
			d.OffsetRotation = FFVector3Serializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AdvancePresentData d)
		{
			o.Write(d!=null);
			if(d==null) return;
			FFVector3Serializer.Write(o,d.OffsetPosition);
			FFVector3Serializer.Write(o,d.OffsetRotation);
		}
	}
}
