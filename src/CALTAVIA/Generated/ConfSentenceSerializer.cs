/*
 * Converts a ConfSentence to and from a flat binary record, either through the IConfigSerializer
 * interface or through the static Read and Write directly. Write emits a presence flag and then
 * every field in a fixed order, handing strings and the option array to their own serializers.
 * Read consumes the same sequence, so the two lists must stay in step.
 */
using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfSentenceSerializer : IConfigSerializer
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
			 Write (writer, (ConfSentence)o);
		}
		
		public static ConfSentence Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			// A false flag means Write was given null, so no field bytes follow and null is
			// returned.
			if (!__v) return null;
			var d = new ConfSentence();
			d.dungeonId = o.ReadInt32();
			// Enums are stored as 32-bit ints, and casting the int back does not check that it
			// names a defined value.
			d.dungeonType = (BattlePositionType)o.ReadInt32();
			d.id = o.ReadInt32();
			d.left = o.ReadBoolean();
			d.modelId = o.ReadInt32();
			d.options = ArraySentenceOptionSerializer.Read(o);
			d.roleIcon = StringSerializer.Read(o);
			d.roleName = StringSerializer.Read(o);
			d.roleType = (SentenceRoleType)o.ReadInt32();
			d.roleValue = o.ReadInt32();
			d.showOption = o.ReadBoolean();
			d.showTime = o.ReadSingle();
			d.voice = StringSerializer.Read(o);
			d.word = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfSentence d)
		{
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.dungeonId);
			o.Write ((int)d.dungeonType);
			o.Write (d.id);
			o.Write (d.left);
			o.Write (d.modelId);
			ArraySentenceOptionSerializer.Write(o, d.options);
			StringSerializer.Write(o, d.roleIcon);
			StringSerializer.Write(o, d.roleName);
			o.Write ((int)d.roleType);
			o.Write (d.roleValue);
			o.Write (d.showOption);
			o.Write (d.showTime);
			StringSerializer.Write(o, d.voice);
			StringSerializer.Write(o, d.word);
		}
	}
}
