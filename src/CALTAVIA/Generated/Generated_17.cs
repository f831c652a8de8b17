/*
 * Converts a set of metadata descriptors to and from a compact binary form using BinaryReader and
 * BinaryWriter. Each class pairs a static Write with a static Read. Write emits a one-byte
 * presence flag and then the object's fields in a fixed order. Read consumes the same bytes in the
 * same order and returns null when the flag is false. Nested objects, lists and vectors are passed
 * to other serializers that write their own flags, so the stream decodes only while every Read
 * mirrors its Write byte for byte. The explicit IConfigSerializer members let callers holding a
 * plain object reach the typed methods.
 */
using CALTAVIA;
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// An Offset is stored as the presence flag followed by two vectors, position first and then
    /// rotation, both encoded by FFVector3Serializer.
    /// </summary>
    public class OffsetSerializer : IConfigSerializer
    {
    	/// <summary>
    	/// Reports no field list and gives null instead, so the byte layout is defined only by the
    	/// Read and Write pair below.
    	/// </summary>
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException for any non-null object that is not a
        /// Metadata.Offset. A null passes the cast and is written as a single false byte.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.Offset)o); }
        public static Metadata.Offset Read( BinaryReader o)
        {
            // A false flag ends the read after one byte, which matches Write emitting nothing
            // further for null.
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.Offset();
            r.position = FFVector3Serializer.Read(o);
	        r.rotation = FFVector3Serializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.Offset d )
        {
            // The flag is written even for null, so Read always finds a byte to test before any
            // field data.
            o.Write(d != null);
            if( d == null ) return;
            FFVector3Serializer.Write(o, d.position);
	        FFVector3Serializer.Write(o, d.rotation);
        }
    }
    /// <summary>
    /// The two enum fields are stored as their Int32 values, so renumbering members of
    /// Area_Any_Or_All or Area_In_Or_Out changes how data that was already written reads back.
    /// </summary>
    public class OnAreaDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnAreaDescriptor)o); }
        public static Metadata.OnAreaDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnAreaDescriptor();
            // The cast turns any stored Int32 into the enum, whether or not a member has that
            // value.
            r.any_or_all = (Metadata.Area_Any_Or_All)o.ReadInt32();
	        r.areaObject = ObjectDataSerializer.Read(o);
	        r.completeWhenError = o.ReadBoolean();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        r.in_or_out = (Metadata.Area_In_Or_Out)o.ReadInt32();
	        r.includeLeaderHero = o.ReadBoolean();
	        r.includePartners = o.ReadBoolean();
	        // targets is read last, so the next object in the stream begins wherever
	        // ListObjectDataSerializer stops reading.
	        r.targets = ListObjectDataSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnAreaDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            // Fields are written in alphabetical order of their names. Inserting a new one
            // anywhere moves the bytes of every later field, so Read must change in step.
            o.Write((int)d.any_or_all);
	        ObjectDataSerializer.Write(o, d.areaObject);
	        o.Write(d.completeWhenError);
	        o.Write(d.expectResult);
	        o.Write(d.id);
	        o.Write((int)d.in_or_out);
	        o.Write(d.includeLeaderHero);
	        o.Write(d.includePartners);
	        ListObjectDataSerializer.Write(o, d.targets);
        }
    }
    /// <summary>
    /// A present descriptor takes 16 bytes. The flag, completeWhenError, expectResult and isFriend
    /// take one byte each, and dlgId, exceptChooseIndex and id take four bytes each. A null
    /// descriptor takes one byte.
    /// </summary>
    public class OnDialogChooseDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnDialogChooseDescriptor)o); }
        public static Metadata.OnDialogChooseDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnDialogChooseDescriptor();
            r.completeWhenError = o.ReadBoolean();
	        r.dlgId = o.ReadInt32();
	        r.exceptChooseIndex = o.ReadInt32();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        r.isFriend = o.ReadBoolean();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnDialogChooseDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.completeWhenError);
	        o.Write(d.dlgId);
	        o.Write(d.exceptChooseIndex);
	        o.Write(d.expectResult);
	        o.Write(d.id);
	        o.Write(d.isFriend);
        }
    }
    /// <summary>
    /// monster and target go through different serializers, ObjectDataSerializer and
    /// BBObjectDataSerializer. Swapping them in only one of Read or Write would misalign every
    /// following field.
    /// </summary>
    public class OnDistanceExceedDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnDistanceExceedDescriptor)o); }
        public static Metadata.OnDistanceExceedDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnDistanceExceedDescriptor();
            r.any_or_all = (Metadata.Area_Any_Or_All)o.ReadInt32();
	        r.completeWhenError = o.ReadBoolean();
	        r.distance = o.ReadSingle();
	        r.expectResult = o.ReadBoolean();
	        r.givenUnit = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        r.master = o.ReadBoolean();
	        r.monster = ObjectDataSerializer.Read(o);
	        r.target = BBObjectDataSerializer.Read(o);
	        // targetTypes is kept as a plain Int32 with no enum cast, while any_or_all goes
	        // through Area_Any_Or_All.
	        r.targetTypes = o.ReadInt32();
	        r.unitTypes = ListUnitTypeSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnDistanceExceedDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write((int)d.any_or_all);
	        o.Write(d.completeWhenError);
	        o.Write(d.distance);
	        o.Write(d.expectResult);
	        o.Write(d.givenUnit);
	        o.Write(d.id);
	        o.Write(d.master);
	        ObjectDataSerializer.Write(o, d.monster);
	        BBObjectDataSerializer.Write(o, d.target);
	        o.Write(d.targetTypes);
	        ListUnitTypeSerializer.Write(o, d.unitTypes);
        }
    }
    /// <summary>
    /// A present descriptor is 7 bytes: the flag, two booleans at one byte each, and a four-byte
    /// id.
    /// </summary>
    public class OnHostPlayerInFightingDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnHostPlayerInFightingDescriptor)o); }
        public static Metadata.OnHostPlayerInFightingDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnHostPlayerInFightingDescriptor();
            r.completeWhenError = o.ReadBoolean();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnHostPlayerInFightingDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.completeWhenError);
	        o.Write(d.expectResult);
	        o.Write(d.id);
        }
    }
    public class OnInteractDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnInteractDescriptor)o); }
        public static Metadata.OnInteractDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnInteractDescriptor();
            r.completeWhenError = o.ReadBoolean();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        // interactTarget comes last, so its encoded length decides where the next object
	        // starts.
	        r.interactTarget = ObjectDataSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnInteractDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            o.Write(d.completeWhenError);
	        o.Write(d.expectResult);
	        o.Write(d.id);
	        ObjectDataSerializer.Write(o, d.interactTarget);
        }
    }
    /// <summary>
    /// center uses BBVector3Serializer, unlike Offset, whose vectors go through
    /// FFVector3Serializer. The two encodings cannot be exchanged.
    /// </summary>
    public class OnPositionDescriptorSerializer : IConfigSerializer
    {
    	public ConfigFieldInfo[] Fields{get{ return null; }}
    	object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.OnPositionDescriptor)o); }
        public static Metadata.OnPositionDescriptor Read( BinaryReader o)
        {
            if( o.ReadBoolean() == false ) return null;
            var r = new Metadata.OnPositionDescriptor();
            r.center = BBVector3Serializer.Read(o);
	        r.completeWhenError = o.ReadBoolean();
	        r.expectResult = o.ReadBoolean();
	        r.id = o.ReadInt32();
	        // radius is a four-byte float read between id and subject, in the same slot that Write
	        // uses.
	        r.radius = o.ReadSingle();
	        r.subject = ObjectDataSerializer.Read(o);

	        return r;
        }

        public static void Write( BinaryWriter o, Metadata.OnPositionDescriptor d )
        {
            o.Write(d != null);
            if( d == null ) return;
            BBVector3Serializer.Write(o, d.center);
	        o.Write(d.completeWhenError);
	        o.Write(d.expectResult);
	        o.Write(d.id);
	        o.Write(d.radius);
	        ObjectDataSerializer.Write(o, d.subject);
        }
    }
}
