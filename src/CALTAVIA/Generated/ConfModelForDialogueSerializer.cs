/*
 * Reads and writes ConfModelForDialogue records. After a presence boolean come the ids and action
 * names, an array of dialogue offsets, a vector from FFVector3Serializer, several values read as
 * singles, and a string array. Write fixes the order and Read must mirror it, while the nested
 * offsets and position_offset depend on their own serializers for their layout.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfModelForDialogueSerializer : IConfigSerializer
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
			Write(writer, (ConfModelForDialogue)o);
		}

		public static ConfModelForDialogue Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfModelForDialogue c = new ConfModelForDialogue();
			c.id =  o.ReadInt32();
			c.idle_action =  StringSerializer.Read(o);
			c.modelID =  o.ReadInt32();
			// offsets and position_offset are decoded by their own helpers; if either reads more
			// or fewer bytes than it wrote, scale and every later field are taken from the wrong
			// position.
			c.offsets =  ArrayDialogueModelOffsetSerializer.Read(o);
			c.position_offset =  FFVector3Serializer.Read(o);
			// scale, talking_action_cd and both y-axis angles are read with ReadSingle, so each
			// must be written with the 4-byte float overload.
			c.scale =  o.ReadSingle();
			c.talking_action_cd =  o.ReadSingle();
			c.talking_actions =  ArrayStringSerializer.Read(o);
			c.y_axis_angel_left =  o.ReadSingle();
			c.y_axis_angel_right =  o.ReadSingle();
			return c;
		}

		public static void Write(BinaryWriter o, ConfModelForDialogue d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			StringSerializer.Write(o, d.idle_action);
			o.Write(d.modelID);
			ArrayDialogueModelOffsetSerializer.Write(o, d.offsets);
			FFVector3Serializer.Write(o, d.position_offset);
			o.Write(d.scale);
			o.Write(d.talking_action_cd);
			ArrayStringSerializer.Write(o, d.talking_actions);
			o.Write(d.y_axis_angel_left);
			o.Write(d.y_axis_angel_right);
		}
	}
}
