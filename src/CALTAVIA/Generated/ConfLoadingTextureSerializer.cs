/*
 * Serializes ConfLoadingTexture records as a presence boolean followed by six single strings and
 * one string array, handled by StringSerializer or ArrayStringSerializer. The array sits third,
 * between before_create_role_tips and first_battle_loading. Read and Write must both switch
 * helpers at exactly that position, or the strings that follow are decoded from the wrong bytes.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLoadingTextureSerializer : IConfigSerializer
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
			Write(writer, (ConfLoadingTexture)o);
		}

		public static ConfLoadingTexture Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLoadingTexture d = new ConfLoadingTexture();
			d.before_create_role =  StringSerializer.Read(o);
			d.before_create_role_tips =  StringSerializer.Read(o);
			// common_loading is the only multi-value field; reading a single string here instead
			// of an array would throw every later field out of step.
			d.common_loading =  ArrayStringSerializer.Read(o);
			d.first_battle_loading =  StringSerializer.Read(o);
			d.first_battle_tips =  StringSerializer.Read(o);
			d.wanmodian_loading =  StringSerializer.Read(o);
			d.wanmodian_tips =  StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfLoadingTexture d)
		{
			// A null record is written as one false byte with no field data, matching the early
			// null return in Read.
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.before_create_role);
			StringSerializer.Write(o, d.before_create_role_tips);
			ArrayStringSerializer.Write(o, d.common_loading);
			StringSerializer.Write(o, d.first_battle_loading);
			StringSerializer.Write(o, d.first_battle_tips);
			StringSerializer.Write(o, d.wanmodian_loading);
			StringSerializer.Write(o, d.wanmodian_tips);
		}
	}
}
