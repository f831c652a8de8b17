/*
 * Converts a Metadata.ConfFight.Hero record to and from binary. Read and Write share one layout: a
 * presence flag, then each field in a fixed order. The buff-ID list is handed to
 * ListInt32Serializer, and every other field is a four-byte float or int. The interface members
 * cast and forward to the static pair, so callers can handle the record as a plain object through
 * IConfigSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_HeroSerializer : IConfigSerializer
{
    /// <summary>
    /// Returns null, so this serializer offers no field descriptions.
    /// </summary>
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		// Casting an object of another type throws InvalidCastException. A null object passes the
		// cast and is written as the false flag alone.
		Write( writer, (Metadata.ConfFight.Hero)o );
	}

	public static Metadata.ConfFight.Hero Read( BinaryReader o )
	{
		// A false flag means Write saw null, so only that one byte is consumed and no Hero is
		// built.
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.Hero d = new Metadata.ConfFight.Hero();
		d.attack_section_reset_time = o.ReadSingle();
		d.castSkillDistanceRatio = o.ReadSingle();
		d.changeAvatarCameraSmoothTime = o.ReadSingle();
		d.checkEnemyDistanceInterval = o.ReadSingle();
		d.checkEnemyDistanceInterval_PVP = o.ReadSingle();
		d.check_collision_interval = o.ReadSingle();
		d.eidolonPowerPoint = o.ReadInt32();
		d.hpRecoverInterval = o.ReadSingle();
		d.leaveFightAddHPBuffID = o.ReadInt32();
		// The list follows nine four-byte fields, so it begins at offset 37 when the flag is
		// offset 0. If a field moves on one side only, every value after it is misread.
		d.leaveFightBuffIDs = ListInt32Serializer.Read( o );
		d.leaveFightTime = o.ReadSingle();
		d.leftAxisIgnoreRadiusInInch = o.ReadSingle();
		d.leftAxisMoveRadiusInInch = o.ReadSingle();
		d.lowHPRatio = o.ReadSingle();
		d.normalAttackCoolTime = o.ReadSingle();
		d.normalAttackCoolTimeDecreasePercent = o.ReadSingle();
		d.pursuitDistance = o.ReadSingle();
		d.repulsive_force_factor = o.ReadSingle();
		d.startFightDistance = o.ReadSingle();
		d.substitute_leader_npc_id = o.ReadInt32();
		d.ultiSkillCommonCoolTime = o.ReadSingle();
		d.updateIndicatorTime = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.Hero d )
	{
		// A non-null Hero takes 85 bytes (one flag byte plus 21 four-byte fields), plus whatever
		// the list serializer writes.
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.attack_section_reset_time );
		o.Write( d.castSkillDistanceRatio );
		o.Write( d.changeAvatarCameraSmoothTime );
		o.Write( d.checkEnemyDistanceInterval );
		o.Write( d.checkEnemyDistanceInterval_PVP );
		o.Write( d.check_collision_interval );
		o.Write( d.eidolonPowerPoint );
		o.Write( d.hpRecoverInterval );
		o.Write( d.leaveFightAddHPBuffID );
		ListInt32Serializer.Write( o, d.leaveFightBuffIDs );
		o.Write( d.leaveFightTime );
		o.Write( d.leftAxisIgnoreRadiusInInch );
		o.Write( d.leftAxisMoveRadiusInInch );
		o.Write( d.lowHPRatio );
		o.Write( d.normalAttackCoolTime );
		o.Write( d.normalAttackCoolTimeDecreasePercent );
		o.Write( d.pursuitDistance );
		o.Write( d.repulsive_force_factor );
		o.Write( d.startFightDistance );
		o.Write( d.substitute_leader_npc_id );
		o.Write( d.ultiSkillCommonCoolTime );
		o.Write( d.updateIndicatorTime );
	}
}}
