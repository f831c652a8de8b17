/*
 * Converts a ConfTutorialStep to and from a binary stream by handing each of its four parts to the
 * matching nested serializer after a presence flag. The parts appear on the stream as finish
 * condition, performance, precondition, then trigger condition. Each part writes its own presence
 * flag, so a null part costs one byte and reads back as null.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialStepSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialStep)o);
		 }
		public static ConfTutorialStep Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialStep();

			d.finish_condition = ConfTutorialStep_ConfTutorialStepFinishConditionSerializer.Read(o);
			d.performance = ConfTutorialStep_ConfTutorialStepShowSerializer.Read(o);
			d.precondition = ConfTutorialStep_ConfTutorialStepPreconditionSerializer.Read(o);
			d.trigger_condition = ConfTutorialStep_ConfTutorialStepTriggerConditionSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialStep d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			ConfTutorialStep_ConfTutorialStepFinishConditionSerializer.Write(o, d.finish_condition);
			ConfTutorialStep_ConfTutorialStepShowSerializer.Write(o, d.performance);
			ConfTutorialStep_ConfTutorialStepPreconditionSerializer.Write(o, d.precondition);
			ConfTutorialStep_ConfTutorialStepTriggerConditionSerializer.Write(o, d.trigger_condition);
		}
		
	}
}
