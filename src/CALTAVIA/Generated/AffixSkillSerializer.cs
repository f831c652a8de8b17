/*
 * Writes a weighted skill reference as a presence flag, an Int32 skill id and a float weight.
 */
using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
	public class AffixSkillSerializer : IConfigSerializer
	{
		#region IConfigSerializer Impl

		public ConfigFieldInfo[] Fields { get{ return null; } } // not implement

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (AffixSkill)o);
		}

		#endregion

		public static AffixSkill Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			var d = new AffixSkill();
			// A non-null skill takes 9 bytes (1 for the flag, 4 for skillID, 4 for weight), while
			// null takes 1.
			d.skillID = o.ReadInt32();
			d.weight = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, AffixSkill d)
		{
			o.Write(d!=null);
			if(d==null) return;
			o.Write(d.skillID);
			o.Write(d.weight);
		}
	}
}
