/*
 * Serializes a MonsterLogicTemplate. After the presence flag, the AI info goes through
 * NPCAIInfoSerializer, followed by Int32 arrays, scalar ints, floats and bools in one fixed order.
 * The three arrays (attack sections, passive skills and skill list) use ArrayInt32Serializer, and
 * five floats close the record. Read and Write must list the same fields in the same positions.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterLogicTemplateSerializer : IConfigSerializer
	{
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read( reader );
		}

		void IConfigSerializer.Write( BinaryWriter writer, object o )
		{
			Write( writer, ( Metadata.MonsterLogicTemplate )o );
		}

		public static Metadata.MonsterLogicTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterLogicTemplate();
			// The nested AI info comes first, so any change to its layout shifts every field read
			// after it.
			d.aiInfo = NPCAIInfoSerializer.Read(o);
			d.attackSections = ArrayInt32Serializer.Read(o);
			d.element_type = o.ReadInt32();
			d.enable_skill_play_animation = o.ReadBoolean();
			d.hasWeakness = o.ReadBoolean();
			d.hatred = o.ReadInt32();
			d.id = o.ReadInt32();
			d.idleTime = o.ReadSingle();
			d.lootId = o.ReadInt32();
			d.move_speed = o.ReadSingle();
			d.passiveSkills = ArrayInt32Serializer.Read(o);
			d.presentId = o.ReadInt32();
			d.skillList = ArrayInt32Serializer.Read(o);
			// The last five floats are read back to back; because they share a type, reading them
			// out of order would mix up their values without failing.
			d.weaknessDizzyTime = o.ReadSingle();
			d.weaknessExtraHurt = o.ReadSingle();
			d.weaknessHPRadio = o.ReadSingle();
			d.weaknessHurtFactor = o.ReadSingle();
			d.weaknessMaxHurt = o.ReadSingle();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterLogicTemplate d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			NPCAIInfoSerializer.Write(o, d.aiInfo);
			ArrayInt32Serializer.Write(o, d.attackSections);
			o.Write( d.element_type );
			o.Write( d.enable_skill_play_animation );
			o.Write( d.hasWeakness );
			o.Write( d.hatred );
			o.Write( d.id );
			o.Write( d.idleTime );
			o.Write( d.lootId );
			o.Write( d.move_speed );
			ArrayInt32Serializer.Write(o, d.passiveSkills);
			o.Write( d.presentId );
			ArrayInt32Serializer.Write(o, d.skillList);
			o.Write( d.weaknessDizzyTime );
			o.Write( d.weaknessExtraHurt );
			o.Write( d.weaknessHPRadio );
			o.Write( d.weaknessHurtFactor );
			o.Write( d.weaknessMaxHurt );
		}
	} 


}
