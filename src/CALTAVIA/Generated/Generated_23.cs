/*
 * Reads and writes more metadata and animation configuration objects as binary records. Each
 * record starts with a one-byte presence flag, followed by the object's fields in a fixed order
 * that the paired Read and Write share. Primitive fields go straight through BinaryReader and
 * BinaryWriter, and enums travel as Int32 values. Strings, lists, arrays and nested objects are
 * handed to other serializers, each adding its own presence flag. PlayModeParamsMetadata owns five
 * nested serializers, one per optional mode block, and OnRecieveStageEventDescriptor owns one, so
 * a parent record spans its children's bytes too.
 */
using CALTAVIA;
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// With extraData present, a record is 16 bytes. The flag, completeWhenError and expectResult
    /// take one byte each, eventType takes four, extraData takes its own flag plus a four-byte
    /// unitID, and id takes four. With extraData null, the record shrinks to 12 bytes.
    /// </summary>
    public class OnRecieveStageEventDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnRecieveStageEventDescriptor)o); }
        public static Metadata.OnRecieveStageEventDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnRecieveStageEventDescriptor();
            r.completeWhenError = o.ReadBoolean();
	        r.eventType = (Metadata.StageEventType)o.ReadInt32();
	        r.expectResult = o.ReadBoolean();
	        // extraData sits between expectResult and id, so where id is read depends on whether
	        // the nested flag was true.
	        r.extraData = OnRecieveStageEventDescriptor_StageEventConditionExtraDataSerializer.Read(o);
	        // id is read last, which matches Write placing it after the nested record.
	        r.id = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnRecieveStageEventDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.completeWhenError);
	        o.Write((int)d.eventType);
	        o.Write(d.expectResult);
	        OnRecieveStageEventDescriptor_StageEventConditionExtraDataSerializer.Write(o, d.extraData);
	        o.Write(d.id);
        }
    }
    /// <summary>
    /// The nested record holds only unitID. A present value costs five bytes, the flag plus an
    /// Int32, and a null one costs one byte.
    /// </summary>
    public class OnRecieveStageEventDescriptor_StageEventConditionExtraDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnRecieveStageEventDescriptor.StageEventConditionExtraData)o); }
        public static Metadata.OnRecieveStageEventDescriptor.StageEventConditionExtraData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnRecieveStageEventDescriptor.StageEventConditionExtraData();
            r.unitID = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnRecieveStageEventDescriptor.StageEventConditionExtraData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.unitID);
        }
    }
    /// <summary>
    /// A present timer record is 12 bytes: the flag, completeWhenError, expectResult and
    /// useTemplate at one byte each, and id and the float time at four bytes each.
    /// </summary>
    public class OnTimerDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnTimerDescriptor)o); }
        public static Metadata.OnTimerDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnTimerDescriptor();
            r.completeWhenError = o.ReadBoolean();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        // time is a Single, so Write must pass a float and not a double. Otherwise
	        // BinaryWriter would emit eight bytes where Read expects four.
	        r.time = o.ReadSingle();
	        r.useTemplate = o.ReadBoolean();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnTimerDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.completeWhenError);
	        o.Write(d.expectResult);
	        o.Write(d.id);
	        o.Write(d.time);
	        o.Write(d.useTemplate);
        }
    }
    /// <summary>
    /// The fields match the tail of OnDistanceExceedDescriptor, with targetTypes as a raw Int32
    /// followed by a unit type list. Here they are preceded only by the common completeWhenError,
    /// expectResult and id.
    /// </summary>
    public class OtherTargetTooCloseDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OtherTargetTooCloseDescriptor)o); }
        public static Metadata.OtherTargetTooCloseDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OtherTargetTooCloseDescriptor();
            r.completeWhenError = o.ReadBoolean();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        r.targetTypes = o.ReadInt32();
	        // unitTypes ends the record, so ListUnitTypeSerializer decides how many bytes the list
	        // takes.
	        r.unitTypes = ListUnitTypeSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OtherTargetTooCloseDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.completeWhenError);
	        o.Write(d.expectResult);
	        o.Write(d.id);
	        o.Write(d.targetTypes);
	        ListUnitTypeSerializer.Write(o, d.unitTypes);
        }
    }
    /// <summary>
    /// Overlie has no Metadata prefix. Its record is the flag, an Int32 count, one string and a
    /// string array, with the text encoding left to StringSerializer and ArrayStringSerializer.
    /// </summary>
    public class OverlieSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Overlie)o); }
        public static Overlie Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Overlie();
            // count is read as stored. Nothing here ties it to the length of gfx_path.
            r.count = o.ReadInt32();
	        r.gfx_attach_bone = StringSerializer.Read(o);
	        r.gfx_path = ArrayStringSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Overlie d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.count);
	        StringSerializer.Write(o, d.gfx_attach_bone);
	        ArrayStringSerializer.Write(o, d.gfx_path);
        }
    }
    /// <summary>
    /// The array of suppression entries comes before player_level, so player_level is found only
    /// after ArrayFightPowerSuppressDataSerializer has consumed the whole array.
    /// </summary>
    public class PVPFightPowerSuppressDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (PVPFightPowerSuppressData)o); }
        public static PVPFightPowerSuppressData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new PVPFightPowerSuppressData();
            r.data = ArrayFightPowerSuppressDataSerializer.Read(o);
	        r.player_level = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, PVPFightPowerSuppressData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            ArrayFightPowerSuppressDataSerializer.Write(o, d.data);
	        o.Write(d.player_level);
        }
    }
    /// <summary>
    /// PauseMovieParam has no serialized fields. Its record is just the presence byte in both the
    /// null and the present case.
    /// </summary>
    public class PauseMovieParamSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.PauseMovieParam)o); }
        public static Anim.Config.PauseMovieParam Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            // A true flag yields a new instance with whatever defaults its constructor sets,
            // because no field data follows.
            var r = new Anim.Config.PauseMovieParam();

	        return r;
        }

        public static void Write( BinaryWriter o, Anim.Config.PauseMovieParam d )
        {
            o.Write(d != null);
            // After the flag nothing else is written, and Read likewise reads nothing more.
            if( d == null ) return;
        }
    }
    /// <summary>
    /// The record is the flag, actionName through StringSerializer, layer as Int32, time as Single,
    /// and useLuaImpl as one byte.
    /// </summary>
    public class PlayActionDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayActionDescriptor)o); }
        public static Metadata.PlayActionDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayActionDescriptor();
            r.actionName = StringSerializer.Read(o);
	        r.layer = o.ReadInt32();
	        r.time = o.ReadSingle();
	        r.useLuaImpl = o.ReadBoolean();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayActionDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            StringSerializer.Write(o, d.actionName);
	        o.Write(d.layer);
	        o.Write(d.time);
	        o.Write(d.useLuaImpl);
        }
    }
    /// <summary>
    /// A present record is 15 bytes plus the encoded actionName. That is the flag 1,
    /// enableActionGfx 1, fadeTime 4, loop 1, speed 4 and startTime 4.
    /// </summary>
    public class PlayActionParamSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.PlayActionParam)o); }
        public static Anim.Config.PlayActionParam Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Anim.Config.PlayActionParam();
            r.actionName = StringSerializer.Read(o);
	        r.enableActionGfx = o.ReadBoolean();
	        r.fadeTime = o.ReadSingle();
	        r.loop = o.ReadBoolean();
	        // speed and startTime are consecutive Singles. Exchanging their order in only one
	        // method would leave the stream aligned but swap the values silently.
	        r.speed = o.ReadSingle();
	        r.startTime = o.ReadSingle();

	        return r;
        }

        public static void Write( BinaryWriter o, Anim.Config.PlayActionParam d )
        {
            o.Write(d != null);
            if( d == null ) return;
            StringSerializer.Write(o, d.actionName);
	        o.Write(d.enableActionGfx);
	        o.Write(d.fadeTime);
	        o.Write(d.loop);
	        o.Write(d.speed);
	        o.Write(d.startTime);
        }
    }
    /// <summary>
    /// other_units sits in the middle of the record, so useLuaImpl and waitAnimEnd are located only
    /// after ListObjectDataSerializer has read the list.
    /// </summary>
    public class PlayCutSceneAnimDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayCutSceneAnimDescriptor)o); }
        public static Metadata.PlayCutSceneAnimDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayCutSceneAnimDescriptor();
            r.id = o.ReadInt32();
	        r.layer = o.ReadInt32();
	        r.other_units = ListObjectDataSerializer.Read(o);
	        r.useLuaImpl = o.ReadBoolean();
	        r.waitAnimEnd = o.ReadBoolean();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayCutSceneAnimDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.id);
	        o.Write(d.layer);
	        ListObjectDataSerializer.Write(o, d.other_units);
	        o.Write(d.useLuaImpl);
	        o.Write(d.waitAnimEnd);
        }
    }
    /// <summary>
    /// Each of the five mode blocks has its own presence flag, so unused modes cost one byte each.
    /// For example, a record with only wave present takes 11 bytes: the outer flag 1, interception
    /// 1, invokeAtStart 1, limitedSurvival 1, midAutumn 1, mow 1, and wave's flag plus monsterId 5.
    /// </summary>
    public class PlayModeParamsMetadataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayModeParamsMetadata)o); }
        public static Metadata.PlayModeParamsMetadata Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayModeParamsMetadata();
            r.interception = PlayModeParamsMetadata_InterceptionDataSerializer.Read(o);
	        // invokeAtStart is a plain boolean placed between the interception and limitedSurvival
	        // blocks, following alphabetical order of the field names.
	        r.invokeAtStart = o.ReadBoolean();
	        r.limitedSurvival = PlayModeParamsMetadata_LimitedSurvivalDataSerializer.Read(o);
	        r.midAutumn = PlayModeParamsMetadata_MidAutumnDataSerializer.Read(o);
	        r.mow = PlayModeParamsMetadata_MowDataSerializer.Read(o);
	        r.wave = PlayModeParamsMetadata_WaveDataSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayModeParamsMetadata d )
        {
            o.Write(d != null);
            if( d == null ) return;
            // The nested Write calls must keep the same order as the Read calls above, because the
            // records have no tags and are told apart only by position.
            PlayModeParamsMetadata_InterceptionDataSerializer.Write(o, d.interception);
	        o.Write(d.invokeAtStart);
	        PlayModeParamsMetadata_LimitedSurvivalDataSerializer.Write(o, d.limitedSurvival);
	        PlayModeParamsMetadata_MidAutumnDataSerializer.Write(o, d.midAutumn);
	        PlayModeParamsMetadata_MowDataSerializer.Write(o, d.mow);
	        PlayModeParamsMetadata_WaveDataSerializer.Write(o, d.wave);
        }
    }
    /// <summary>
    /// Holds only interceptId, as the flag plus an Int32.
    /// </summary>
    public class PlayModeParamsMetadata_InterceptionDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayModeParamsMetadata.InterceptionData)o); }
        public static Metadata.PlayModeParamsMetadata.InterceptionData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayModeParamsMetadata.InterceptionData();
            r.interceptId = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayModeParamsMetadata.InterceptionData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.interceptId);
        }
    }
    /// <summary>
    /// desc is written through StringSerializer before seconds, so the position of seconds depends
    /// on the string's encoded length.
    /// </summary>
    public class PlayModeParamsMetadata_LimitedSurvivalDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayModeParamsMetadata.LimitedSurvivalData)o); }
        public static Metadata.PlayModeParamsMetadata.LimitedSurvivalData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayModeParamsMetadata.LimitedSurvivalData();
            r.desc = StringSerializer.Read(o);
	        r.seconds = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayModeParamsMetadata.LimitedSurvivalData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            StringSerializer.Write(o, d.desc);
	        o.Write(d.seconds);
        }
    }
    /// <summary>
    /// droppedItemType is stored as its Int32 value through an EGoodsType cast, so renumbering
    /// EGoodsType changes what stored records mean.
    /// </summary>
    public class PlayModeParamsMetadata_MidAutumnDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayModeParamsMetadata.MidAutumnData)o); }
        public static Metadata.PlayModeParamsMetadata.MidAutumnData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayModeParamsMetadata.MidAutumnData();
            r.droppedItemId = o.ReadInt32();
	        // Like the other enum casts, this accepts any Int32 read from the stream.
	        r.droppedItemType = (EGoodsType)o.ReadInt32();
	        r.icon = StringSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayModeParamsMetadata.MidAutumnData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.droppedItemId);
	        o.Write((int)d.droppedItemType);
	        StringSerializer.Write(o, d.icon);
        }
    }
    /// <summary>
    /// Laid out like LimitedSurvivalData, a description string followed by an Int32, here named
    /// maxCount.
    /// </summary>
    public class PlayModeParamsMetadata_MowDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayModeParamsMetadata.MowData)o); }
        public static Metadata.PlayModeParamsMetadata.MowData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayModeParamsMetadata.MowData();
            r.desc = StringSerializer.Read(o);
	        r.maxCount = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayModeParamsMetadata.MowData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            StringSerializer.Write(o, d.desc);
	        o.Write(d.maxCount);
        }
    }
    /// <summary>
    /// Holds only monsterId, as the flag plus an Int32.
    /// </summary>
    public class PlayModeParamsMetadata_WaveDataSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayModeParamsMetadata.WaveData)o); }
        public static Metadata.PlayModeParamsMetadata.WaveData Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayModeParamsMetadata.WaveData();
            r.monsterId = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayModeParamsMetadata.WaveData d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.monsterId);
        }
    }
    /// <summary>
    /// The record is the flag, enableSubtitle, layer as Int32, moviePath through StringSerializer,
    /// useLuaImpl and waitAnimEnd. Its length apart from the path is eight bytes.
    /// </summary>
    public class PlayMovieDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.PlayMovieDescriptor)o); }
        public static Metadata.PlayMovieDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.PlayMovieDescriptor();
            r.enableSubtitle = o.ReadBoolean();
	        r.layer = o.ReadInt32();
	        // moviePath is the only variable-length field, so the two booleans after it are found
	        // only once StringSerializer has finished.
	        r.moviePath = StringSerializer.Read(o);
	        r.useLuaImpl = o.ReadBoolean();
	        r.waitAnimEnd = o.ReadBoolean();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.PlayMovieDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.enableSubtitle);
	        o.Write(d.layer);
	        StringSerializer.Write(o, d.moviePath);
	        o.Write(d.useLuaImpl);
	        o.Write(d.waitAnimEnd);
        }
    }
}
