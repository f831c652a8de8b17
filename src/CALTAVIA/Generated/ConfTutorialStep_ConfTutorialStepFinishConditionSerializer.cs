/*
 * Converts a ConfTutorialStep.ConfTutorialStepFinishCondition to and from a binary stream as a
 * presence flag followed by its finish type as a 32-bit integer. A present record therefore takes
 * five bytes and a null one takes one.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialStep_ConfTutorialStepFinishConditionSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialStep.ConfTutorialStepFinishCondition)o);
		 }
		public static ConfTutorialStep.ConfTutorialStepFinishCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialStep.ConfTutorialStepFinishCondition();

			d.finish_type = (TutorialStepFinish)o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialStep.ConfTutorialStepFinishCondition d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write((int)d.finish_type);
		}
		
	}
}
