/*
 * Converts a ConfTutorialStep.ConfTutorialStepTriggerCondition to and from a binary stream as a
 * presence flag, the event name string, a 4-byte float time and the trigger type as a 32-bit
 * integer. StringSerializer must consume exactly what it wrote before the float can be read
 * correctly.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialStep_ConfTutorialStepTriggerConditionSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialStep.ConfTutorialStepTriggerCondition)o);
		 }
		public static ConfTutorialStep.ConfTutorialStepTriggerCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialStep.ConfTutorialStepTriggerCondition();

			d.event_name = StringSerializer.Read(o);
			d.time = o.ReadSingle();
			d.trigger_type = (TutorialStepTrigger)o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialStep.ConfTutorialStepTriggerCondition d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			StringSerializer.Write(o, d.event_name);
			o.Write(d.time);
			o.Write((int)d.trigger_type);
		}
		
	}
}
