/*
 * Reads and writes a system tutorial definition: its trigger settings (type, module, two params,
 * UI and UI event), its preconditions, its steps and several boolean and Int32 options. Read and
 * Write must keep the same field order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfSystemTutorialSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSystemTutorial)o); }
		public static ConfSystemTutorial Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfSystemTutorial();
			d.finish_to_trigger = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.once = o.ReadBoolean();
			// Preconditions and steps are variable-length arrays in the middle of the record, so
			// the scalars after them can only be reached once both arrays have been fully read.
			d.preconditions = ArrayConfTutorial_ConfTutorialPreconditionSerializer.Read(o);
			d.step_can_stop = o.ReadInt32();
			d.steps = ArrayConfTutorialStepSerializer.Read(o);
			d.terminate_when_precondition_unsatisfied = o.ReadBoolean();
			d.trigger_module = (ModuleName)o.ReadInt32();
			d.trigger_param1 = o.ReadInt32();
			d.trigger_param2 = o.ReadInt32();
			// The trigger type, ui and ui_event are stored as raw Int32 values and cast back
			// unchecked, so renumbering any of these enums changes how existing data reads.
			d.trigger_type = (TutorialTrigger)o.ReadInt32();
			d.tutorial_force = o.ReadBoolean();
			d.ui = (CmdID)o.ReadInt32();
			d.ui_event = (TutorialTriggerUIEvent)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfSystemTutorial d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.finish_to_trigger);
			o.Write(d.id);
			o.Write(d.once);
			ArrayConfTutorial_ConfTutorialPreconditionSerializer.Write(o, d.preconditions);
			o.Write(d.step_can_stop);
			ArrayConfTutorialStepSerializer.Write(o, d.steps);
			o.Write(d.terminate_when_precondition_unsatisfied);
			o.Write((int)d.trigger_module);
			o.Write(d.trigger_param1);
			o.Write(d.trigger_param2);
			o.Write((int)d.trigger_type);
			o.Write(d.tutorial_force);
			o.Write((int)d.ui);
			o.Write((int)d.ui_event);
		}
	}
}
