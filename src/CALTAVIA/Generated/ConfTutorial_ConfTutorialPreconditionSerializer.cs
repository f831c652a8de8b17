/*
 * Converts a ConfTutorial.ConfTutorialPrecondition to and from a binary stream as a presence flag
 * followed by two parameters and the precondition type enum, each a 32-bit integer. A present
 * record takes 13 bytes. Because every field has the same width, a swapped order would not fail;
 * it would quietly exchange values.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorial_ConfTutorialPreconditionSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorial.ConfTutorialPrecondition)o);
		 }
		public static ConfTutorial.ConfTutorialPrecondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorial.ConfTutorialPrecondition();

			d.precondition_param1 = o.ReadInt32();
			d.precondition_param2 = o.ReadInt32();
			d.precondition_type = (TutorialPreconditionType)o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorial.ConfTutorialPrecondition d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write(d.precondition_param1);
			o.Write(d.precondition_param2);
			o.Write((int)d.precondition_type);
		}
		
	}
}
