/*
 * Converts a ConfTutorialStep.ConfTutorialStepPrecondition to and from a binary stream behind a
 * presence flag. Its two one-byte booleans sit at the start and in the middle of the 32-bit
 * integers and enums, so the order in Read and Write must match exactly. A present record takes 1
 * + 1 + 4 + 4 + 4 + 1 + 4 + 4 = 23 bytes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialStep_ConfTutorialStepPreconditionSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialStep.ConfTutorialStepPrecondition)o);
		 }
		public static ConfTutorialStep.ConfTutorialStepPrecondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialStep.ConfTutorialStepPrecondition();

			d.drop_only_this = o.ReadBoolean();
			d.jump_to = o.ReadInt32();
			d.module_param = (ModuleName)o.ReadInt32();
			d.step_precondition_type = (TutorialStepPreconditionType)o.ReadInt32();
			d.terminate_when_precondition_unsatisfied = o.ReadBoolean();
			d.trigger_param1 = o.ReadInt32();
			d.trigger_param2 = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialStep.ConfTutorialStepPrecondition d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write(d.drop_only_this);
			o.Write(d.jump_to);
			o.Write((int)d.module_param);
			o.Write((int)d.step_precondition_type);
			o.Write(d.terminate_when_precondition_unsatisfied);
			o.Write(d.trigger_param1);
			o.Write(d.trigger_param2);
		}
		
	}
}
