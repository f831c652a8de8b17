/*
 * Converts configuration objects and arrays of them to and from a compact binary stream with
 * BinaryReader and BinaryWriter. Each value starts with a one-byte presence flag. Arrays follow it
 * with an Int32 count and then their elements; enums go out as Int32, and nested objects are
 * handed to their own serializer classes, so a stream is the concatenation of nested writes in
 * depth-first order. Fields carry no tags or lengths, so Read must consume exactly the sequence
 * Write produced. The classes keep no state, and each IConfigSerializer method casts and forwards
 * to its class's static pair.
 */
using Metadata;
using System;
using System.IO;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Generated {
	/// <summary>
	/// TroopElementCondition serializer
	/// </summary>
	public class ArrayTroopElementConditionSerializer : IConfigSerializer {
		/// <summary>
		/// Returning null gives callers no per-field metadata, so the byte layout is defined only
		/// by the static Read/Write pair in this class.
		/// </summary>
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		/// <summary>
		/// Forwards to the static reader; the array comes back typed as object, so callers of the
		/// interface must cast it again.
		/// </summary>
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			// The cast throws InvalidCastException when o is not a TroopElementCondition[]; a null
			// o passes the cast and is written as a single false byte.
			Write(writer, (TroopElementCondition[])o);
		}
		
		/// <summary>
		/// Layout read here: presence bool, Int32 count, then count elements, each decoded by
		/// TroopElementConditionSerializer.Read in index order.
		/// </summary>
		public static TroopElementCondition[] Read(BinaryReader o)
		{
			// A false flag means Write received null; nothing else is consumed, so the next value
			// in the stream starts right after this byte.
			if (!o.ReadBoolean())
					return null;
			TroopElementCondition[] a = null;
			// A zero count yields an empty array, which stays distinct from null; a negative count
			// makes the allocation below throw OverflowException.
			int c = o.ReadInt32();
			a = new TroopElementCondition[c];
			for (int i = 0; i < c; i++) {
				// Each element serializer reads its own presence flag, so null slots inside the
				// array round-trip as null.
				a[i] = TroopElementConditionSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, TroopElementCondition[] d)
		{
			// Example: a null array costs 1 byte; an empty array costs 5 bytes (flag true plus
			// count 0); larger arrays add whatever each element serializer writes.
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			// The count is written before any element so Read can allocate the exact array size
			// before decoding.
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				// Elements are written in index order, the same order Read fills them, which keeps
				// positions stable across a round trip.
				TroopElementConditionSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// TroopHeroCondition serializer
	/// </summary>
	public class ArrayTroopHeroConditionSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (TroopHeroCondition[])o);
		}
		
		/// <summary>
		/// Same flag, count and elements layout as the class above, with elements delegated to
		/// TroopHeroConditionSerializer.
		/// </summary>
		public static TroopHeroCondition[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			TroopHeroCondition[] a = null;
			int c = o.ReadInt32();
			a = new TroopHeroCondition[c];
			for (int i = 0; i < c; i++) {
				a[i] = TroopHeroConditionSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, TroopHeroCondition[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				TroopHeroConditionSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// Stores enum arrays as flag, Int32 count and one Int32 per element; LuaWrite and Write
	/// produce the same bytes.
	/// </summary>
	public class ArrayTypeSerializer : IConfigSerializer {
		/// <summary>
		/// Emits the same layout as Write, so bytes written here can be decoded by Read.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfItem.Type[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				// Each element is widened to Int32. Example: a three-element array takes 1 + 4 + 3
				// × 4 = 17 bytes.
				o.Write((int)d[i]);
			}
		}

		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ConfItem.Type[])o);
		}
		
		public static ConfItem.Type[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			ConfItem.Type[] a = null;
			int c = o.ReadInt32();
			a = new ConfItem.Type[c];
			for (int i = 0; i < c; i++) {
				// C# allows casting any Int32 to an enum, so a number with no named ConfItem.Type
				// member still decodes without an exception.
				a[i] = (ConfItem.Type)o.ReadInt32();
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, ConfItem.Type[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				o.Write((int)d[i]);
			}
		}
	}

	/// <summary>
	/// Vec2 serializer
	/// </summary>
	public class ArrayVec2Serializer {
		/// <summary>
		/// Writes the flag and Int32 count, then hands each Vec2 to Vec2Serializer.LuaWrite, which
		/// sets the per-element bytes.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, Vec2[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				Vec2Serializer.LuaWrite(o, d[i]);
			}
		}
	}

	/// <summary>
	/// VehicleTemplate_StateData serializer
	/// </summary>
	public class ArrayVehicleTemplate_StateDataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Metadata.VehicleTemplate.StateData[])o);
		}
		
		/// <summary>
		/// Reads flag, count, then each StateData through VehicleTemplate_StateDataSerializer.Read
		/// in index order.
		/// </summary>
		public static Metadata.VehicleTemplate.StateData[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Metadata.VehicleTemplate.StateData[] a = null;
			int c = o.ReadInt32();
			a = new Metadata.VehicleTemplate.StateData[c];
			for (int i = 0; i < c; i++) {
				a[i] = VehicleTemplate_StateDataSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, Metadata.VehicleTemplate.StateData[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				// The element writer must consume bytes in the same order the element reader
				// produces them, or every later array slot will be misaligned.
				VehicleTemplate_StateDataSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// VoiceCeil serializer
	/// </summary>
	public class ArrayVoiceCeilSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (VoiceCeil[])o);
		}
		
		/// <summary>
		/// Same array layout, with each element handled by VoiceCeilSerializer.
		/// </summary>
		public static VoiceCeil[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			VoiceCeil[] a = null;
			int c = o.ReadInt32();
			a = new VoiceCeil[c];
			for (int i = 0; i < c; i++) {
				a[i] = VoiceCeilSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, VoiceCeil[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				VoiceCeilSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// WeatherMetadata serializer
	/// </summary>
	public class ArrayWeatherMetadataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Metadata.WeatherMetadata[])o);
		}
		
		/// <summary>
		/// Same array layout, with each element handled by WeatherMetadataSerializer.
		/// </summary>
		public static Metadata.WeatherMetadata[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Metadata.WeatherMetadata[] a = null;
			int c = o.ReadInt32();
			a = new Metadata.WeatherMetadata[c];
			for (int i = 0; i < c; i++) {
				a[i] = WeatherMetadataSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, Metadata.WeatherMetadata[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				WeatherMetadataSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// Stores WindowID arrays as Int32 values. Example: two IDs take 1 + 4 + 2 × 4 = 13 bytes.
	/// </summary>
	public class ArrayWindowIDSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (WindowID[])o);
		}
		
		public static WindowID[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			WindowID[] a = null;
			int c = o.ReadInt32();
			a = new WindowID[c];
			for (int i = 0; i < c; i++) {
				// Each Int32 is cast straight back to WindowID with no range check, mirroring the
				// widening cast in Write.
				a[i] = (WindowID)o.ReadInt32();
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, WindowID[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				o.Write((int)d[i]);
			}
		}
	}

	/// <summary>
	/// ZoneDistribution serializer
	/// </summary>
	public class ArrayZoneDistributionSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ZoneDistribution[])o);
		}
		
		/// <summary>
		/// Same array layout, with each element handled by ZoneDistributionSerializer.
		/// </summary>
		public static ZoneDistribution[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			ZoneDistribution[] a = null;
			int c = o.ReadInt32();
			a = new ZoneDistribution[c];
			for (int i = 0; i < c; i++) {
				a[i] = ZoneDistributionSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, ZoneDistribution[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				ZoneDistributionSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// ZoneWeight serializer
	/// </summary>
	public class ArrayZoneWeightSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ZoneWeight[])o);
		}
		
		/// <summary>
		/// Same array layout, with each element handled by ZoneWeightSerializer.
		/// </summary>
		public static ZoneWeight[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			ZoneWeight[] a = null;
			int c = o.ReadInt32();
			a = new ZoneWeight[c];
			for (int i = 0; i < c; i++) {
				a[i] = ZoneWeightSerializer.Read(o);
			}
			return a;
		}
		
		public static void Write(BinaryWriter o, ZoneWeight[] d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			var cnt = d.Length;
			o.Write(cnt);
			for (int i = 0; i < cnt; i++) {
				ZoneWeightSerializer.Write(o, d[i]);
			}
		}
	}

	/// <summary>
	/// AttachParam serializer
	/// </summary>
	public class AttachParamSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Anim.Config.AttachParam)o);
		}
		
		/// <summary>
		/// Object layout: presence flag, then attachBone and attachTarget, each through
		/// StringSerializer; swapping the two lines in only one of Read or Write would exchange the
		/// values on load.
		/// </summary>
		public static Anim.Config.AttachParam Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			// A fresh instance is built on every call, so fields not read here keep whatever the
			// constructor sets.
			Anim.Config.AttachParam d = new Anim.Config.AttachParam();
			d.attachBone = StringSerializer.Read(o);
			d.attachTarget = StringSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, Anim.Config.AttachParam d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.attachBone);
			StringSerializer.Write(o, d.attachTarget);
		}
	}

	/// <summary>
	/// AttributeRatio serializer
	/// </summary>
	public class AttributeRatioSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (AttributeRatio)o);
		}
		
		/// <summary>
		/// Fixed 9-byte layout when present: flag (1), attribute_type as Int32 (4), ratio as Single
		/// (4).
		/// </summary>
		public static AttributeRatio Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			AttributeRatio d = new AttributeRatio();
			// The enum travels as Int32, matching the widening cast in Write.
			d.attribute_type = (AttributeType)o.ReadInt32();
			d.ratio = o.ReadSingle();
			return d;
		}
		
		public static void Write(BinaryWriter o, AttributeRatio d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write((int)d.attribute_type);
			o.Write(d.ratio);
		}
	}

	/// <summary>
	/// Serializes BBInt as flag, blackBoardDataName, useBlackBoardData, value; the field order is
	/// shared by BBObjectData and BBVector3 below, which differ only in how value is encoded.
	/// </summary>
	public class BBIntSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BBInt)o);
		}
		
		public static BBInt Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BBInt d = new BBInt();
			// The name is read first even when useBlackBoardData turns out false, because Write
			// always emits it.
			d.blackBoardDataName = StringSerializer.Read(o);
			d.useBlackBoardData = o.ReadBoolean();
			// Example: with a name whose string encoding takes n bytes, a present BBInt costs 1 +
			// n + 1 + 4 bytes.
			d.value = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, BBInt d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.blackBoardDataName);
			o.Write(d.useBlackBoardData);
			o.Write(d.value);
		}
	}

	/// <summary>
	/// BBObjectData serializer
	/// </summary>
	public class BBObjectDataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BBObjectData)o);
		}
		
		/// <summary>
		/// The value field is nested: ObjectDataSerializer.Read consumes its own flag and fields
		/// before this method returns.
		/// </summary>
		public static BBObjectData Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BBObjectData d = new BBObjectData();
			d.blackBoardDataName = StringSerializer.Read(o);
			d.useBlackBoardData = o.ReadBoolean();
			d.value = ObjectDataSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, BBObjectData d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.blackBoardDataName);
			o.Write(d.useBlackBoardData);
			ObjectDataSerializer.Write(o, d.value);
		}
	}

	/// <summary>
	/// BBVector3 serializer
	/// </summary>
	public class BBVector3Serializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BBVector3)o);
		}
		
		/// <summary>
		/// Same three fields as BBInt, with value decoded by FFVector3Serializer.
		/// </summary>
		public static BBVector3 Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BBVector3 d = new BBVector3();
			d.blackBoardDataName = StringSerializer.Read(o);
			d.useBlackBoardData = o.ReadBoolean();
			d.value = FFVector3Serializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, BBVector3 d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.blackBoardDataName);
			o.Write(d.useBlackBoardData);
			FFVector3Serializer.Write(o, d.value);
		}
	}

	/// <summary>
	/// Fixed 6-byte layout when present: flag (1), layer as Int32 (4), useLuaImpl as bool (1).
	/// </summary>
	public class BackToBirthPointDescriptorSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Metadata.BackToBirthPointDescriptor)o);
		}
		
		public static Metadata.BackToBirthPointDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Metadata.BackToBirthPointDescriptor d = new Metadata.BackToBirthPointDescriptor();
			d.layer = o.ReadInt32();
			d.useLuaImpl = o.ReadBoolean();
			return d;
		}
		
		public static void Write(BinaryWriter o, Metadata.BackToBirthPointDescriptor d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}

	public class BarrageItemSerializer {
		/// <summary>
		/// Writes flag, content through StringSerializer.LuaWrite, then time through the
		/// BinaryWriter overload picked by its declared type.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, Anim.Config.BarrageItem d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.LuaWrite(o, d.content);
			o.Write(d.time);
		}
	}

	/// <summary>
	/// BirthPointDistanceExceedDescriptor serializer
	/// </summary>
	public class BirthPointDistanceExceedDescriptorSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Metadata.BirthPointDistanceExceedDescriptor)o);
		}
		
		/// <summary>
		/// Fields are consumed in name order; subject sits between id and useNPCAttributeData and
		/// has variable length, so a change to ObjectDataSerializer moves the position of the final
		/// bool.
		/// </summary>
		public static Metadata.BirthPointDistanceExceedDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Metadata.BirthPointDistanceExceedDescriptor d = new Metadata.BirthPointDistanceExceedDescriptor();
			d.completeWhenError = o.ReadBoolean();
			// distance is a 4-byte Single, so it must stay Single on both sides.
			d.distance = o.ReadSingle();
			d.expectResult = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.subject = ObjectDataSerializer.Read(o);
			d.useNPCAttributeData = o.ReadBoolean();
			return d;
		}
		
		public static void Write(BinaryWriter o, Metadata.BirthPointDistanceExceedDescriptor d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.completeWhenError);
			o.Write(d.distance);
			o.Write(d.expectResult);
			o.Write(d.id);
			ObjectDataSerializer.Write(o, d.subject);
			o.Write(d.useNPCAttributeData);
		}
	}

	public class BlackBoardDataDescriptorSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Metadata.BlackBoardDataDescriptor)o);
		}
		
		/// <summary>
		/// Layout: flag, completeWhenError, expectResult, expression through StringSerializer, then
		/// id as Int32.
		/// </summary>
		public static Metadata.BlackBoardDataDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Metadata.BlackBoardDataDescriptor d = new Metadata.BlackBoardDataDescriptor();
			d.completeWhenError = o.ReadBoolean();
			d.expectResult = o.ReadBoolean();
			d.expression = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, Metadata.BlackBoardDataDescriptor d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			StringSerializer.Write(o, d.expression);
			o.Write(d.id);
		}
	}

	/// <summary>
	/// BlackBoardData serializer
	/// </summary>
	public class BlackBoardDataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardData)o);
		}
		
		/// <summary>
		/// Layout: flag, name, value through Poli_BlackBoardValueSerializer, then valueType as
		/// Int32; valueType comes after value, so the reader learns the enum only after the value's
		/// bytes are consumed.
		/// </summary>
		public static BlackBoardData Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardData d = new BlackBoardData();
			d.name = StringSerializer.Read(o);
			d.value = Poli_BlackBoardValueSerializer.Read(o);
			d.valueType = (BlackBoardValueType)o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardData d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.name);
			// value is written before valueType to match the read order above; reordering only one
			// side would misread both fields.
			Poli_BlackBoardValueSerializer.Write(o, d.value);
			o.Write((int)d.valueType);
		}
	}

	/// <summary>
	/// BlackBoardValue serializer
	/// </summary>
	public class BlackBoardValueSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardValue)o);
		}
		
		/// <summary>
		/// BlackBoardValue writes no fields, so a present value is a single true byte and Read
		/// returns a default-constructed instance.
		/// </summary>
		public static BlackBoardValue Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardValue d = new BlackBoardValue();
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardValue d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
		}
	}

	/// <summary>
	/// BlackBoardValue_Float serializer
	/// </summary>
	public class BlackBoardValue_FloatSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardValue_Float)o);
		}
		
		/// <summary>
		/// value is a Double: a present instance costs 1 + 8 = 9 bytes, and the value survives
		/// unchanged at double precision.
		/// </summary>
		public static BlackBoardValue_Float Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardValue_Float d = new BlackBoardValue_Float();
			d.value = o.ReadDouble();
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardValue_Float d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.value);
		}
	}

	/// <summary>
	/// BlackBoardValue_Int serializer
	/// </summary>
	public class BlackBoardValue_IntSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardValue_Int)o);
		}
		
		/// <summary>
		/// A present instance costs 1 + 4 = 5 bytes: flag then the Int32 value.
		/// </summary>
		public static BlackBoardValue_Int Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardValue_Int d = new BlackBoardValue_Int();
			d.value = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardValue_Int d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.value);
		}
	}

	/// <summary>
	/// BlackBoardValue_ObjectData serializer
	/// </summary>
	public class BlackBoardValue_ObjectDataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardValue_ObjectData)o);
		}
		
		/// <summary>
		/// No fields are serialized, so only presence survives a round trip; any other state comes
		/// from the constructor.
		/// </summary>
		public static BlackBoardValue_ObjectData Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardValue_ObjectData d = new BlackBoardValue_ObjectData();
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardValue_ObjectData d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
		}
	}

	/// <summary>
	/// BlackBoardValue_Object serializer
	/// </summary>
	public class BlackBoardValue_ObjectSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardValue_Object)o);
		}
		
		/// <summary>
		/// Same as the ObjectData variant: presence flag only, with a default-constructed instance
		/// on read.
		/// </summary>
		public static BlackBoardValue_Object Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardValue_Object d = new BlackBoardValue_Object();
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardValue_Object d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
		}
	}

	/// <summary>
	/// BlackBoardValue_Vector3 serializer
	/// </summary>
	public class BlackBoardValue_Vector3Serializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BlackBoardValue_Vector3)o);
		}
		
		/// <summary>
		/// Delegates value to FFVector3Serializer, which adds its own presence flag inside this
		/// object's bytes.
		/// </summary>
		public static BlackBoardValue_Vector3 Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BlackBoardValue_Vector3 d = new BlackBoardValue_Vector3();
			d.value = FFVector3Serializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, BlackBoardValue_Vector3 d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			FFVector3Serializer.Write(o, d.value);
		}
	}

	public class BloomEffectSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Anim.Config.BloomEffect)o);
		}
		
		/// <summary>
		/// Fixed 18-byte layout when present: flag, four Singles (characterLightScale, highAngle,
		/// lowAngle, threshold), then useDefault as bool.
		/// </summary>
		public static Anim.Config.BloomEffect Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Anim.Config.BloomEffect d = new Anim.Config.BloomEffect();
			d.characterLightScale = o.ReadSingle();
			d.highAngle = o.ReadSingle();
			d.lowAngle = o.ReadSingle();
			d.threshold = o.ReadSingle();
			d.useDefault = o.ReadBoolean();
			return d;
		}
		
		public static void Write(BinaryWriter o, Anim.Config.BloomEffect d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.characterLightScale);
			o.Write(d.highAngle);
			o.Write(d.lowAngle);
			o.Write(d.threshold);
			o.Write(d.useDefault);
		}
	}

	public class BloomMetadataSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (Metadata.BloomMetadata)o);
		}
		
		/// <summary>
		/// Fixed 14-byte layout when present: flag, enable as bool, then highAngle, lowAngle and
		/// threshold as Singles; the bool comes first here, unlike BloomEffect, so the two layouts
		/// are not interchangeable.
		/// </summary>
		public static Metadata.BloomMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			Metadata.BloomMetadata d = new Metadata.BloomMetadata();
			d.enable = o.ReadBoolean();
			d.highAngle = o.ReadSingle();
			d.lowAngle = o.ReadSingle();
			d.threshold = o.ReadSingle();
			return d;
		}
		
		public static void Write(BinaryWriter o, Metadata.BloomMetadata d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			o.Write(d.enable);
			o.Write(d.highAngle);
			o.Write(d.lowAngle);
			o.Write(d.threshold);
		}
	}

	/// <summary>
	/// BloomParameter serializer
	/// </summary>
	public class BloomParameterSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BloomParameter)o);
		}
		
		/// <summary>
		/// Layout: flag, bloom_shader string, then four Singles in the order character_light_scale,
		/// high_angle, low_angle, thread.
		/// </summary>
		public static BloomParameter Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BloomParameter d = new BloomParameter();
			d.bloom_shader = StringSerializer.Read(o);
			d.character_light_scale = o.ReadSingle();
			d.high_angle = o.ReadSingle();
			d.low_angle = o.ReadSingle();
			d.thread = o.ReadSingle();
			return d;
		}
		
		public static void Write(BinaryWriter o, BloomParameter d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.bloom_shader);
			o.Write(d.character_light_scale);
			o.Write(d.high_angle);
			o.Write(d.low_angle);
			o.Write(d.thread);
		}
	}

	/// <summary>
	/// BoneMapping serializer
	/// </summary>
	public class BoneMappingSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (BoneMapping)o);
		}
		
		/// <summary>
		/// Layout: flag, bone_name through StringSerializer, then mapped_bone as Int32 cast back to
		/// CharacterBoneType.
		/// </summary>
		public static BoneMapping Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
					return null;
			BoneMapping d = new BoneMapping();
			d.bone_name = StringSerializer.Read(o);
			d.mapped_bone = (CharacterBoneType)o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, BoneMapping d)
		{
			o.Write(d != null);
			if (d == null)
				return ;
			StringSerializer.Write(o, d.bone_name);
			// The enum is widened to Int32 so it matches ReadInt32 in Read whatever its declared
			// underlying type.
			o.Write((int)d.mapped_bone);
		}
	}
}
