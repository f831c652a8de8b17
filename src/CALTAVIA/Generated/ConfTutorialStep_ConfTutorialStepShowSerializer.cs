/*
 * Converts a ConfTutorialStep.ConfTutorialStepShow, the performance part of a tutorial step, to
 * and from a binary stream. After a presence flag it handles about thirty fields in one fixed
 * order, mixing one-byte booleans, 32-bit integers and enums, a float, strings through
 * StringSerializer and a vector through FFVector3Serializer. Because booleans are one byte and the
 * other fields are wider, reordering or retyping a field in one method alone misaligns every later
 * field. Read and Write must be changed together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTutorialStep_ConfTutorialStepShowSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTutorialStep.ConfTutorialStepShow)o);
		 }
		public static ConfTutorialStep.ConfTutorialStepShow Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTutorialStep.ConfTutorialStepShow();

			d.animation_id = o.ReadInt32();
			d.auto_set_tip_pos = o.ReadBoolean();
			d.button = StringSerializer.Read(o);
			d.desc = StringSerializer.Read(o);
			d.dialog_id = o.ReadInt32();
			d.force_effect_target_hand = o.ReadBoolean();
			d.full_screen = o.ReadBoolean();
			d.hand_animation_type = (HandAnimationType)o.ReadInt32();
			d.hand_dir = (TutorialMaskHandDir)o.ReadInt32();
			d.icon_path = StringSerializer.Read(o);
			d.mask_force = o.ReadBoolean();
			d.mask_time = o.ReadBoolean();
			d.mask_time_type = (TutorialMaskTime)o.ReadInt32();
			d.moogle_left = o.ReadBoolean();
			d.moogle_type = o.ReadInt32();
			d.param = o.ReadInt32();
			d.param_special = StringSerializer.Read(o);
			d.pause = o.ReadBoolean();
			// pos is a nested FFVector3, and FFVector3Serializer decides how many bytes it takes.
			d.pos = FFVector3Serializer.Read(o);
			d.scale_effect_type = (ScaleEffectType)o.ReadInt32();
			d.show_type = (TutorialStepShow)o.ReadInt32();
			d.skip_animation = o.ReadBoolean();
			// time is the only float in this record and is read with ReadSingle.
			d.time = o.ReadSingle();
			d.title = StringSerializer.Read(o);
			d.ui = (WindowID)o.ReadInt32();
			d.use_blue_frame = o.ReadBoolean();
			d.use_force_scaleeffect = o.ReadBoolean();
			d.use_hand = o.ReadBoolean();
			d.use_ringeffect = o.ReadBoolean();
			d.voice = StringSerializer.Read(o);
			d.voice_dir = (TutorialMaskVoiceDir)o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTutorialStep.ConfTutorialStepShow d)
		{
			// A null record writes only the false flag, which Read turns back into null.
			o.Write((d != null));
			if (d == null)
				return;
			o.Write(d.animation_id);
			o.Write(d.auto_set_tip_pos);
			StringSerializer.Write(o, d.button);
			StringSerializer.Write(o, d.desc);
			o.Write(d.dialog_id);
			o.Write(d.force_effect_target_hand);
			o.Write(d.full_screen);
			o.Write((int)d.hand_animation_type);
			o.Write((int)d.hand_dir);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.mask_force);
			o.Write(d.mask_time);
			o.Write((int)d.mask_time_type);
			o.Write(d.moogle_left);
			o.Write(d.moogle_type);
			o.Write(d.param);
			StringSerializer.Write(o, d.param_special);
			o.Write(d.pause);
			FFVector3Serializer.Write(o, d.pos);
			o.Write((int)d.scale_effect_type);
			o.Write((int)d.show_type);
			o.Write(d.skip_animation);
			o.Write(d.time);
			StringSerializer.Write(o, d.title);
			o.Write((int)d.ui);
			o.Write(d.use_blue_frame);
			o.Write(d.use_force_scaleeffect);
			o.Write(d.use_hand);
			o.Write(d.use_ringeffect);
			StringSerializer.Write(o, d.voice);
			o.Write((int)d.voice_dir);
		}
		
	}
}
