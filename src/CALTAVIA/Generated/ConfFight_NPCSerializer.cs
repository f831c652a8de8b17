/*
 * Serializes Metadata.ConfFight.NPC as a presence flag followed by its fields, in one order shared
 * by Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_NPCSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.NPC)o );
	}

	public static Metadata.ConfFight.NPC Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.NPC d = new Metadata.ConfFight.NPC();
		d.autoSpeakDelayTime = o.ReadSingle();
		d.changeTargetDistanceRatio = o.ReadSingle();
		d.damageEffectTime = o.ReadSingle();
		d.deadBodySinkTime = o.ReadSingle();
		// monsterHaveCollision is a bool and takes one byte rather than four. A present record is
		// therefore 1 + 4 × 4 + 1 + 4 = 22 bytes.
		d.monsterHaveCollision = o.ReadBoolean();
		d.npcStopDistance = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.NPC d )
	{
		// Null writes only the false flag, which matches the early return in Read.
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.autoSpeakDelayTime );
		o.Write( d.changeTargetDistanceRatio );
		o.Write( d.damageEffectTime );
		o.Write( d.deadBodySinkTime );
		o.Write( d.monsterHaveCollision );
		o.Write( d.npcStopDistance );
	}
}}
