/*
 * Maps a single AI pick item to bytes: presence flag, isAll, the target-type enum, an int array of
 * unit ids and the unit-type enum.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AIPickItemSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Metadata.AIPickItem)o);
		}

		#endregion

		public static Metadata.AIPickItem Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new Metadata.AIPickItem();
			d.isAll = o.ReadBoolean();
			// Enums travel as Int32 values, and the cast back does no range check, so a number the
			// enum does not name still loads as that number.
			d.targetTypes = (EffectTargetType)o.ReadInt32();
			d.unitIds = ArrayInt32Serializer.Read(o);
			d.unitType = (Unique.StageUnits.UnitType)o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, Metadata.AIPickItem d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.isAll);
			o.Write((int)d.targetTypes);
			ArrayInt32Serializer.Write(o,d.unitIds);
			o.Write((int)d.unitType);
		}
	}
}
