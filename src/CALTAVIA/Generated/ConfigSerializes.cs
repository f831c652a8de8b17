/*
 * Converts animation and stage configuration objects to and from a binary stream through
 * BinaryReader and BinaryWriter, with one serializer class per type. Each class has typed static
 * Read and Write methods, and other serializers call these directly to nest one value inside
 * another. Each class also has explicit IConfigSerializer members that cast and forward, so a
 * caller holding only an object runs the same code. Most record types start with a one-byte
 * presence flag so that null survives a round trip; keyframes are written without one. The stream
 * carries no field names, tags or lengths of its own, so each Read must consume fields in exactly
 * the order its Write emits them.
 */
using Metadata;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated {
    /// <summary>
    /// Serializes a curve whose keyframes hold CustomCurveKey values. The float, Vector2 and
    /// Vector3 curve serializers below use the same four-field header and differ only in which
    /// keyframe array serializer handles keyframes.
    /// </summary>
    public class AnimCustomCurveSerializer : IConfigSerializer {
        /// <summary>
        /// Returns null, so interface callers get no per-field metadata for this type; the byte
        /// layout is defined only by the Read and Write bodies below.
        /// </summary>
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        /// <summary>
        /// Forwards to the typed static Read, so untyped callers and nested typed calls decode the
        /// same layout.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        /// <summary>
        /// The cast throws InvalidCastException when o is another type. A null o passes the cast
        /// and reaches the typed Write, which records it as an absent value.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimCustomCurve)o);
        }
        public static Anim.Config.AnimCustomCurve Read(
            System.IO.BinaryReader o) {
            // A false flag means Write was given null and emitted nothing else for this object, so
            // returning here leaves the reader positioned at the next value.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimCustomCurve d = new Anim.Config.AnimCustomCurve();
            // The enum is stored as an Int32, and the cast does no range check, so an unknown
            // number comes back as an undefined CurveType value instead of raising an error.
            d.curveType = (Anim.Config.CurveType)o.ReadInt32();
            d.customCurveType = o.ReadInt32();
            d.disabled = o.ReadBoolean();
            // Keyframes are read last because Write emits them last; the array serializer decides
            // how the array's length and null are encoded.
            d.keyframes = ArrayAnimKeyFrame_CustomCurveKey_Serializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimCustomCurve d) {
            // The presence flag goes first. A non-null curve then emits 4 bytes of curveType, 4 of
            // customCurveType and 1 of disabled, which makes 10 bytes including the flag before
            // the keyframe array. A null curve emits a single false byte.
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.curveType);
            o.Write(d.customCurveType);
            o.Write(d.disabled);
            ArrayAnimKeyFrame_CustomCurveKey_Serializer.Write(o, d.keyframes);
        }
    }
    /// <summary>
    /// Float-valued curve: same flag and header as AnimCustomCurve, followed by an array of float
    /// keyframes.
    /// </summary>
    public class AnimFloatCurveSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimFloatCurve)o);
        }
        public static Anim.Config.AnimFloatCurve Read(System.IO.BinaryReader o) {
            // Same null convention as the other curves: a false flag yields null and consumes
            // nothing further.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimFloatCurve d = new Anim.Config.AnimFloatCurve();
            d.curveType = (Anim.Config.CurveType)o.ReadInt32();
            d.customCurveType = o.ReadInt32();
            d.disabled = o.ReadBoolean();
            // Only the keyframe array serializer differs from the custom curve; the header bytes
            // are identical.
            d.keyframes = ArrayAnimKeyFrame_Single_Serializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimFloatCurve d) {
            // Flag, then the header in the same order Read expects, then the float keyframe array.
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.curveType);
            o.Write(d.customCurveType);
            o.Write(d.disabled);
            ArrayAnimKeyFrame_Single_Serializer.Write(o, d.keyframes);
        }
    }
    /// <summary>
    /// Serializes one keyframe whose value and tangents are CameraEffectParam. Keyframe serializers
    /// write no presence flag: Write reads fields straight from d, and Read always constructs a new
    /// keyframe.
    /// </summary>
    public class AnimKeyFrame_CameraEffectParam_Serializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        /// <summary>
        /// Forwards to the typed Read; the result is returned as object to interface callers.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            // The cast must match the exact closed generic type; a keyframe of another element
            // type throws InvalidCastException.
            Write(writer,
                  (Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>)o);
        }
        public static Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam> Read(
            System.IO.BinaryReader o) {
            // Object initializer assignments run in textual order, so the stream is consumed as
            // features, inTangent, index, outTangent, smooth, time, tween, value. Reordering these
            // lines would read bytes meant for a different field and misalign everything after
            // them.
            return new Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam>(){
                       features =
                           ArrayPoli_AnimCurveFeatureSerializer.Read(o),
                       inTangent = Poli_CameraEffectParamSerializer.Read(o),
                       index = o.ReadInt32(),
                       outTangent = Poli_CameraEffectParamSerializer.Read(o),
                       smooth = o.ReadBoolean(),
                       time = o.ReadSingle(),
                       tween = o.ReadBoolean(),
                       value = Poli_CameraEffectParamSerializer.Read(o)
                   };
        }
        /// <summary>
        /// Emits fields in the same order Read assigns them. inTangent, outTangent and value go
        /// through Poli_CameraEffectParamSerializer, which owns their encoding, including any null
        /// handling.
        /// </summary>
        public static void Write(
            System.IO.BinaryWriter o,
            Anim.Config.AnimKeyFrame<Anim.Config.CameraEffectParam> d) {
            // The features array comes first and has variable size, so every later offset in the
            // keyframe depends on how many features were written.
            ArrayPoli_AnimCurveFeatureSerializer.Write(o, d.features);
            Poli_CameraEffectParamSerializer.Write(o, d.inTangent);
            o.Write(d.index);
            Poli_CameraEffectParamSerializer.Write(o, d.outTangent);
            o.Write(d.smooth);
            o.Write(d.time);
            o.Write(d.tween);
            Poli_CameraEffectParamSerializer.Write(o, d.value);
        }
    }
    /// <summary>
    /// Keyframe whose value and tangents are CustomCurveKey, laid out like every other keyframe
    /// here. It is used element by element through ArrayAnimKeyFrame_CustomCurveKey_Serializer for
    /// AnimCustomCurve.
    /// </summary>
    public class AnimKeyFrame_CustomCurveKey_Serializer :
        IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>)o);
        }
        public static Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey> Read(
            System.IO.BinaryReader o) {
            // As with the other keyframes, the initializer order is the read order, and it must
            // match the Write sequence below field for field.
            return new Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey>(){
                       features =
                           ArrayPoli_AnimCurveFeatureSerializer.Read(o),
                       inTangent = CustomCurveKeySerializer.Read(o),
                       index = o.ReadInt32(),
                       outTangent = CustomCurveKeySerializer.Read(o),
                       smooth = o.ReadBoolean(),
                       time = o.ReadSingle(),
                       tween = o.ReadBoolean(),
                       value = CustomCurveKeySerializer.Read(o)
                   };
        }
        /// <summary>
        /// No presence flag is written, so d must be a value the field accesses below can read
        /// from.
        /// </summary>
        public static void Write(
            System.IO.BinaryWriter o,
            Anim.Config.AnimKeyFrame<Anim.Config.CustomCurveKey> d) {
            ArrayPoli_AnimCurveFeatureSerializer.Write(o, d.features);
            // inTangent, outTangent and value are each written through CustomCurveKeySerializer,
            // so their byte size depends on that serializer.
            CustomCurveKeySerializer.Write(o, d.inTangent);
            o.Write(d.index);
            CustomCurveKeySerializer.Write(o, d.outTangent);
            o.Write(d.smooth);
            o.Write(d.time);
            o.Write(d.tween);
            CustomCurveKeySerializer.Write(o, d.value);
        }
    }
    /// <summary>
    /// Keyframe of plain floats. Apart from the features array, every field has a fixed size, so
    /// each keyframe has the same byte count after its features.
    /// </summary>
    public class AnimKeyFrame_Single_Serializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimKeyFrame<float>)o);
        }
        public static Anim.Config.AnimKeyFrame<float> Read(System.IO.BinaryReader o) {
            // Reads features, then seven scalars in name order; the three float fields sit between
            // the index and flag fields, exactly as Write places them.
            return new Anim.Config.AnimKeyFrame<float>(){
                       features = ArrayPoli_AnimCurveFeatureSerializer.Read(o),
                       inTangent = o.ReadSingle(),
                       index = o.ReadInt32(),
                       outTangent = o.ReadSingle(),
                       smooth = o.ReadBoolean(),
                       time = o.ReadSingle(),
                       tween = o.ReadBoolean(),
                       value = o.ReadSingle()
                   };
        }
        /// <summary>
        /// After the features array, this writes inTangent (4 bytes), index (4), outTangent (4),
        /// smooth (1), time (4), tween (1) and value (4), which is 22 bytes per keyframe. A curve
        /// with 3 keyframes therefore spends 66 bytes plus its features and array overhead.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimKeyFrame<float> d) {
            ArrayPoli_AnimCurveFeatureSerializer.Write(o, d.features);
            o.Write(d.inTangent);
            o.Write(d.index);
            o.Write(d.outTangent);
            o.Write(d.smooth);
            o.Write(d.time);
            o.Write(d.tween);
            o.Write(d.value);
        }
    }
    /// <summary>
    /// Keyframe with Vector2 value and tangents, used through ArrayAnimKeyFrame_Vector2_Serializer
    /// by AnimVector2Curve.
    /// </summary>
    public class AnimKeyFrame_Vector2_Serializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.Vector2>)o);
        }
        public static Anim.Config.AnimKeyFrame<Anim.Config.Vector2> Read(
            System.IO.BinaryReader o) {
            // Same field order as the float keyframe, with Vector2Serializer in place of
            // ReadSingle for inTangent, outTangent and value.
            return new Anim.Config.AnimKeyFrame<Anim.Config.Vector2>(){
                       features =
                           ArrayPoli_AnimCurveFeatureSerializer.Read(o),
                       inTangent = Vector2Serializer.Read(o),
                       index = o.ReadInt32(),
                       outTangent = Vector2Serializer.Read(o),
                       smooth = o.ReadBoolean(),
                       time = o.ReadSingle(),
                       tween = o.ReadBoolean(),
                       value = Vector2Serializer.Read(o)
                   };
        }
        /// <summary>
        /// Mirrors Read: features, inTangent, index, outTangent, smooth, time, tween, value.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimKeyFrame<Anim.Config.Vector2> d) {
            ArrayPoli_AnimCurveFeatureSerializer.Write(o, d.features);
            Vector2Serializer.Write(o, d.inTangent);
            o.Write(d.index);
            Vector2Serializer.Write(o, d.outTangent);
            o.Write(d.smooth);
            o.Write(d.time);
            o.Write(d.tween);
            Vector2Serializer.Write(o, d.value);
        }
    }
    /// <summary>
    /// Keyframe with Vector3 value and tangents, used through ArrayAnimKeyFrame_Vector3_Serializer
    /// by AnimVector3Curve.
    /// </summary>
    public class AnimKeyFrame_Vector3_Serializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.Vector3>)o);
        }
        public static Anim.Config.AnimKeyFrame<Anim.Config.Vector3> Read(
            System.IO.BinaryReader o) {
            // Same order as the other keyframes; Vector3Serializer decodes the three vector
            // fields.
            return new Anim.Config.AnimKeyFrame<Anim.Config.Vector3>(){
                       features =
                           ArrayPoli_AnimCurveFeatureSerializer.Read(o),
                       inTangent = Vector3Serializer.Read(o),
                       index = o.ReadInt32(),
                       outTangent = Vector3Serializer.Read(o),
                       smooth = o.ReadBoolean(),
                       time = o.ReadSingle(),
                       tween = o.ReadBoolean(),
                       value = Vector3Serializer.Read(o)
                   };
        }
        /// <summary>
        /// Mirrors Read field for field; any change here needs the matching change in Read.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimKeyFrame<Anim.Config.Vector3> d) {
            ArrayPoli_AnimCurveFeatureSerializer.Write(o, d.features);
            Vector3Serializer.Write(o, d.inTangent);
            o.Write(d.index);
            Vector3Serializer.Write(o, d.outTangent);
            o.Write(d.smooth);
            o.Write(d.time);
            o.Write(d.tween);
            Vector3Serializer.Write(o, d.value);
        }
    }
    /// <summary>
    /// Serializes a light's state: colour, transform vectors and two integer settings behind a
    /// presence flag.
    /// </summary>
    public class AnimLightPropertySerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimLightProperty)o);
        }
        public static Anim.Config.AnimLightProperty Read(System.IO.BinaryReader o) {
            // A false flag yields null and consumes nothing more.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimLightProperty d = new Anim.Config.AnimLightProperty();
            d.color = ColorSerializer.Read(o);
            // cullingMask and shadowType are stored as raw Int32 values with no enum cast, so
            // whatever number was written comes back unchanged.
            d.cullingMask = o.ReadInt32();
            // euler_angles, position and scale share a type and are read in name order. Swapping
            // any two of these lines would not fail; it would silently exchange their values.
            d.euler_angles = Vector3Serializer.Read(o);
            d.intensity = o.ReadSingle();
            d.position = Vector3Serializer.Read(o);
            d.scale = Vector3Serializer.Read(o);
            d.shadowType = o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimLightProperty d) {
            // Flag first, then the fields in the order Read consumes them.
            o.Write(d != null);
            if (d == null) return;
            ColorSerializer.Write(o, d.color);
            o.Write(d.cullingMask);
            Vector3Serializer.Write(o, d.euler_angles);
            o.Write(d.intensity);
            Vector3Serializer.Write(o, d.position);
            Vector3Serializer.Write(o, d.scale);
            o.Write(d.shadowType);
        }
    }
    /// <summary>
    /// Serializes per-animation override settings. Besides the interface methods, it has a LuaWrite
    /// entry point.
    /// </summary>
    public class AnimOverrideConfigSerializer : IConfigSerializer {
        /// <summary>
        /// LuaWrite emits exactly the same bytes as Write, so Read can decode its output. A layout
        /// change has to be made in both methods and in Read. A non-null value takes 1 flag byte
        /// plus id 4, isSpeak 1, minute 4, play_once 1, skip_time 4, ticking_type 4 and vip 4, 23
        /// bytes in all; null takes 1 byte.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o,
                                    Anim.Config.AnimOverrideConfig d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.isSpeak);
            o.Write(d.minute);
            o.Write(d.play_once);
            o.Write(d.skip_time);
            // The enum is widened to Int32 here and in Write, matching the ReadInt32 and cast in
            // Read.
            o.Write((int)d.ticking_type);
            o.Write(d.vip);
        }
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimOverrideConfig)o);
        }
        public static Anim.Config.AnimOverrideConfig Read(
            System.IO.BinaryReader o) {
            // A false flag yields null, whichever of LuaWrite or Write produced it.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimOverrideConfig d = new Anim.Config.AnimOverrideConfig();
            d.id = o.ReadInt32();
            d.isSpeak = o.ReadBoolean();
            d.minute = o.ReadInt32();
            d.play_once = o.ReadBoolean();
            d.skip_time = o.ReadSingle();
            // The cast back to AnimTickType does no range check, so an unrecognised stored number
            // passes through as an undefined enum value.
            d.ticking_type = (Anim.Config.AnimTickType)o.ReadInt32();
            d.vip = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Same sequence as LuaWrite; the two must stay in step.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimOverrideConfig d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.isSpeak);
            o.Write(d.minute);
            o.Write(d.play_once);
            o.Write(d.skip_time);
            o.Write((int)d.ticking_type);
            o.Write(d.vip);
        }
    }
    /// <summary>
    /// Serializes a whole animation template, the largest record here. It nests vectors, strings,
    /// colours and an array of AnimUnit, each handled by its own serializer in a fixed order.
    /// </summary>
    public class AnimTemplateSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimTemplate)o);
        }
        public static Anim.Config.AnimTemplate Read(System.IO.BinaryReader o) {
            // A false flag yields null before any nested serializer runs.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimTemplate d = new Anim.Config.AnimTemplate();
            d.allow_multi_instances = o.ReadBoolean();
            d.always_enable_letterbox = o.ReadBoolean();
            d.always_hide_ui = o.ReadBoolean();
            // camera_time_after comes before camera_time_before because fields follow name order.
            // Both are floats, so an order mismatch with Write would go undetected and swap the
            // two times.
            d.camera_time_after = o.ReadSingle();
            d.camera_time_before = o.ReadSingle();
            d.enable_screen_fade_after_anim = o.ReadBoolean();
            d.enable_screen_fade_before_anim = o.ReadBoolean();
            d.euler_angles = Vector3Serializer.Read(o);
            d.frame_rate = o.ReadInt32();
            d.id = o.ReadInt32();
            d.keep_camera_effects_after_anim = o.ReadBoolean();
            // Strings go through StringSerializer, so name, resource and start_unit_guid each take
            // whatever length and null encoding that serializer uses.
            d.name = StringSerializer.Read(o);
            d.pause_fight = o.ReadBoolean();
            d.play_once = o.ReadBoolean();
            d.position = Vector3Serializer.Read(o);
            d.resource = StringSerializer.Read(o);
            // The after-fade colour precedes the before-fade colour, again by name order. The two
            // have identical types, so a mismatch would swap them silently instead of failing.
            d.screen_fade_after_anim = ColorSerializer.Read(o);
            d.screen_fade_before_anim = ColorSerializer.Read(o);
            d.skip_time = o.ReadSingle();
            d.start_unit_guid = StringSerializer.Read(o);
            d.stick_to_start_unit = o.ReadBoolean();
            // Stored as Int32 and cast back with no range check.
            d.ticking_type = (Anim.Config.AnimTickType)o.ReadInt32();
            d.time_span = o.ReadSingle();
            // The nested AnimUnit array comes last; each element is decoded through the AnimUnit
            // layout defined further down.
            d.units = ArrayAnimUnitSerializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimTemplate d) {
            // Flag first; on null, nothing else is written and the reader stops after the flag.
            o.Write(d != null);
            if (d == null) return;
            // The 24 fields follow the order Read uses, down to units at the end.
            o.Write(d.allow_multi_instances);
            o.Write(d.always_enable_letterbox);
            o.Write(d.always_hide_ui);
            o.Write(d.camera_time_after);
            o.Write(d.camera_time_before);
            o.Write(d.enable_screen_fade_after_anim);
            o.Write(d.enable_screen_fade_before_anim);
            Vector3Serializer.Write(o, d.euler_angles);
            o.Write(d.frame_rate);
            o.Write(d.id);
            o.Write(d.keep_camera_effects_after_anim);
            StringSerializer.Write(o, d.name);
            o.Write(d.pause_fight);
            o.Write(d.play_once);
            Vector3Serializer.Write(o, d.position);
            StringSerializer.Write(o, d.resource);
            ColorSerializer.Write(o, d.screen_fade_after_anim);
            ColorSerializer.Write(o, d.screen_fade_before_anim);
            o.Write(d.skip_time);
            StringSerializer.Write(o, d.start_unit_guid);
            o.Write(d.stick_to_start_unit);
            o.Write((int)d.ticking_type);
            o.Write(d.time_span);
            // Writing units last means a template's fixed-size prefix can be decoded before its
            // variable-length unit list.
            ArrayAnimUnitSerializer.Write(o, d.units);
        }
    }
    /// <summary>
    /// Serializes a transform snapshot: a presence flag, then three Vector3 values.
    /// </summary>
    public class AnimTransformPropertySerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimTransformProperty)o);
        }
        public static Anim.Config.AnimTransformProperty Read(
            System.IO.BinaryReader o) {
            // A false flag yields null and consumes nothing more.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimTransformProperty d = new Anim.Config.
                                                   AnimTransformProperty();
            // euler_angles, position, scale: three same-typed values whose order is the only thing
            // telling them apart.
            d.euler_angles = Vector3Serializer.Read(o);
            d.position = Vector3Serializer.Read(o);
            d.scale = Vector3Serializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimTransformProperty d) {
            // Same layout as AnimUnitPropertySerializer, a flag followed by three vectors in the
            // same order.
            o.Write(d != null);
            if (d == null) return;
            Vector3Serializer.Write(o, d.euler_angles);
            Vector3Serializer.Write(o, d.position);
            Vector3Serializer.Write(o, d.scale);
        }
    }
    /// <summary>
    /// Serializes unit property data with the same flag and three-vector layout as
    /// AnimTransformProperty.
    /// </summary>
    public class AnimUnitPropertySerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimUnitProperty)o);
        }
        public static Anim.Config.AnimUnitProperty Read(System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimUnitProperty d = new Anim.Config.AnimUnitProperty();
            d.euler_angles = Vector3Serializer.Read(o);
            d.position = Vector3Serializer.Read(o);
            d.scale = Vector3Serializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimUnitProperty d) {
            // Flag, then euler_angles, position, scale, matching Read.
            o.Write(d != null);
            if (d == null) return;
            Vector3Serializer.Write(o, d.euler_angles);
            Vector3Serializer.Write(o, d.position);
            Vector3Serializer.Write(o, d.scale);
        }
    }
    /// <summary>
    /// Serializes one animated unit, which combines curve and event arrays, finish-state data,
    /// identifying strings and a type enum.
    /// </summary>
    public class AnimUnitSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimUnit)o);
        }
        public static Anim.Config.AnimUnit Read(System.IO.BinaryReader o) {
            // A false flag yields null; this is the case an AnimTemplate's units array can hold as
            // a null element, if its array serializer allows it.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimUnit d = new Anim.Config.AnimUnit();
            d.create_new_if_dead = o.ReadBoolean();
            // curves and events are arrays handled by separate Poli_ serializers. Each array's
            // length is encoded by its own serializer, so reading continues at the right offset.
            d.curves = ArrayPoli_AnimCurveMetadataSerializer.Read(o);
            d.disable_in_runtime = o.ReadBoolean();
            d.events = ArrayPoli_TimelineEventMetadataSerializer.Read(o);
            d.extra_id = o.ReadInt32();
            // finish_state and finish_state_keys are two arrays read one after the other, each
            // with its own encoding; this serializer does not pair or compare them.
            d.finish_state = ArrayAnimTransformPropertySerializer.Read(o);
            d.finish_state_keys = ArrayStringSerializer.Read(o);
            d.guid = StringSerializer.Read(o);
            d.hide_in_editor = o.ReadBoolean();
            d.id = o.ReadInt32();
            d.input = o.ReadBoolean();
            d.keep_alive_after_anim = o.ReadBoolean();
            d.keep_position_after_anim = o.ReadBoolean();
            d.key = StringSerializer.Read(o);
            d.move_to_start = o.ReadBoolean();
            d.path = StringSerializer.Read(o);
            // property is decoded by Poli_AnimUnitPropertySerializer, not by
            // AnimUnitPropertySerializer above, so its bytes follow that serializer's rules.
            d.property = Poli_AnimUnitPropertySerializer.Read(o);
            // The enum is read as Int32 last and cast without a range check.
            d.type = (Anim.Config.AnimUnitType)o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimUnit d) {
            // Flag first, then the eighteen fields in the order Read consumes them.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.create_new_if_dead);
            ArrayPoli_AnimCurveMetadataSerializer.Write(o, d.curves);
            o.Write(d.disable_in_runtime);
            ArrayPoli_TimelineEventMetadataSerializer.Write(o, d.events);
            o.Write(d.extra_id);
            ArrayAnimTransformPropertySerializer.Write(o, d.finish_state);
            ArrayStringSerializer.Write(o, d.finish_state_keys);
            StringSerializer.Write(o, d.guid);
            o.Write(d.hide_in_editor);
            o.Write(d.id);
            o.Write(d.input);
            o.Write(d.keep_alive_after_anim);
            o.Write(d.keep_position_after_anim);
            StringSerializer.Write(o, d.key);
            o.Write(d.move_to_start);
            StringSerializer.Write(o, d.path);
            // Uses the same Poli_ serializer as Read so the property bytes round-trip.
            Poli_AnimUnitPropertySerializer.Write(o, d.property);
            o.Write((int)d.type);
        }
    }
    /// <summary>
    /// Vector2 curve: the same header as the other curves, with Vector2 keyframes.
    /// </summary>
    public class AnimVector2CurveSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimVector2Curve)o);
        }
        public static Anim.Config.AnimVector2Curve Read(
            System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimVector2Curve d = new Anim.Config.AnimVector2Curve();
            d.curveType = (Anim.Config.CurveType)o.ReadInt32();
            d.customCurveType = o.ReadInt32();
            d.disabled = o.ReadBoolean();
            // Only the keyframe array serializer differs from the other curve types.
            d.keyframes = ArrayAnimKeyFrame_Vector2_Serializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimVector2Curve d) {
            // Writes a 10-byte flag and header for a non-null curve, then the Vector2 keyframe
            // array.
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.curveType);
            o.Write(d.customCurveType);
            o.Write(d.disabled);
            ArrayAnimKeyFrame_Vector2_Serializer.Write(o, d.keyframes);
        }
    }
    /// <summary>
    /// Vector3 curve: the same header as the other curves, with Vector3 keyframes.
    /// </summary>
    public class AnimVector3CurveSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Anim.Config.AnimVector3Curve)o);
        }
        public static Anim.Config.AnimVector3Curve Read(
            System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Anim.Config.AnimVector3Curve d = new Anim.Config.AnimVector3Curve();
            d.curveType = (Anim.Config.CurveType)o.ReadInt32();
            d.customCurveType = o.ReadInt32();
            d.disabled = o.ReadBoolean();
            // Keyframes come last, read by the Vector3 keyframe array serializer.
            d.keyframes = ArrayAnimKeyFrame_Vector3_Serializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Anim.Config.AnimVector3Curve d) {
            // Same layout as the other curve writers, ending with the Vector3 keyframe array.
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.curveType);
            o.Write(d.customCurveType);
            o.Write(d.disabled);
            ArrayAnimKeyFrame_Vector3_Serializer.Write(o, d.keyframes);
        }
    }
    /// <summary>
    /// Serializes a descriptor made of flags, an id, an object reference and an integer targetTypes
    /// value, behind a presence flag.
    /// </summary>
    public class AnyPlayerInViewFieldDescriptorSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer,
                  (Metadata.AnyPlayerInViewFieldDescriptor)o);
        }
        public static Metadata.AnyPlayerInViewFieldDescriptor Read(
            System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Metadata.AnyPlayerInViewFieldDescriptor d = new Metadata.
                                                        AnyPlayerInViewFieldDescriptor();
            d.completeWhenError = o.ReadBoolean();
            d.expectResult = o.ReadBoolean();
            d.id = o.ReadInt32();
            // monster is decoded by ObjectDataSerializer, whose size is set by that serializer, so
            // the later flags depend on it consuming exactly what it wrote.
            d.monster = ObjectDataSerializer.Read(o);
            d.searchForLeader = o.ReadBoolean();
            d.searchForNonLeader = o.ReadBoolean();
            // targetTypes is a plain Int32, not an enum, so it is stored and restored unchanged.
            d.targetTypes = o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Metadata.AnyPlayerInViewFieldDescriptor d) {
            // Flag, then the seven fields in Read's order.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.completeWhenError);
            o.Write(d.expectResult);
            o.Write(d.id);
            ObjectDataSerializer.Write(o, d.monster);
            o.Write(d.searchForLeader);
            o.Write(d.searchForNonLeader);
            o.Write(d.targetTypes);
        }
    }
    /// <summary>
    /// Serializes a descriptor laid out like AnyTargetInViewFieldDescriptor, plus a skillIndex
    /// Int32 placed between id and target.
    /// </summary>
    public class AnyTargetInSkillRangeDescriptorSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Metadata.AnyTargetInSkillRangeDescriptor)o);
        }
        public static Metadata.AnyTargetInSkillRangeDescriptor Read(
            System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Metadata.AnyTargetInSkillRangeDescriptor d = new Metadata.
                                                         AnyTargetInSkillRangeDescriptor();
            d.completeWhenError = o.ReadBoolean();
            d.expectResult = o.ReadBoolean();
            d.id = o.ReadInt32();
            // skillIndex sits here by name order. Bytes from a view-field descriptor would not
            // decode as this type, because this extra Int32 shifts everything after id.
            d.skillIndex = o.ReadInt32();
            d.target = ObjectDataSerializer.Read(o);
            d.targetTypes = o.ReadInt32();
            // unitTypes is a list encoded by ListUnitTypeSerializer; it is the last field, so its
            // size does not affect the other fields.
            d.unitTypes = ListUnitTypeSerializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Metadata.AnyTargetInSkillRangeDescriptor d) {
            // Flag first, then the fields in the order Read expects, ending with the unit type
            // list.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.completeWhenError);
            o.Write(d.expectResult);
            o.Write(d.id);
            o.Write(d.skillIndex);
            ObjectDataSerializer.Write(o, d.target);
            o.Write(d.targetTypes);
            ListUnitTypeSerializer.Write(o, d.unitTypes);
        }
    }
    /// <summary>
    /// Serializes a descriptor with flags, id, an object target, integer targetTypes and a unit
    /// type list.
    /// </summary>
    public class AnyTargetInViewFieldDescriptorSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Metadata.AnyTargetInViewFieldDescriptor)o);
        }
        public static Metadata.AnyTargetInViewFieldDescriptor Read(
            System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Metadata.AnyTargetInViewFieldDescriptor d = new Metadata.
                                                        AnyTargetInViewFieldDescriptor();
            d.completeWhenError = o.ReadBoolean();
            d.expectResult = o.ReadBoolean();
            d.id = o.ReadInt32();
            // target goes through ObjectDataSerializer, as monster and target do in the other
            // descriptors.
            d.target = ObjectDataSerializer.Read(o);
            d.targetTypes = o.ReadInt32();
            d.unitTypes = ListUnitTypeSerializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Metadata.AnyTargetInViewFieldDescriptor d) {
            // Flag, then the six fields in the order Read consumes them.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.completeWhenError);
            o.Write(d.expectResult);
            o.Write(d.id);
            ObjectDataSerializer.Write(o, d.target);
            o.Write(d.targetTypes);
            ListUnitTypeSerializer.Write(o, d.unitTypes);
        }
    }
    /// <summary>
    /// Serializes a stage area unit: ids, flags, three vectors and a shape. The vectors use
    /// FFVector3Serializer instead of the Vector3Serializer used by the animation types.
    /// </summary>
    public class AreaUnitMetadataSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,
                                     object o) {
            Write(writer, (Metadata.AreaUnitMetadata)o);
        }
        public static Metadata.AreaUnitMetadata Read(System.IO.BinaryReader o) {
            // A false flag yields null.
            if (!o.ReadBoolean()) return null;
            Metadata.AreaUnitMetadata d = new Metadata.AreaUnitMetadata();
            d.areaUnitTemplateID = o.ReadInt32();
            d.group = o.ReadInt32();
            d.hideInAndroid = o.ReadBoolean();
            d.id = o.ReadInt32();
            // orientation, position and scale are same-typed and read in name order, so their
            // order must match Write exactly.
            d.orientation = FFVector3Serializer.Read(o);
            d.position = FFVector3Serializer.Read(o);
            d.scale = FFVector3Serializer.Read(o);
            // shape is decoded by Poli_ShapeMetadataSerializer, which owns its encoding.
            d.shape = Poli_ShapeMetadataSerializer.Read(o);
            // The enum is read last as Int32 and cast to StageUnitMetadataType with no range
            // check.
            d.type = (Metadata.StageUnitMetadataType)o.ReadInt32();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o,
                                 Metadata.AreaUnitMetadata d) {
            // Flag first, then the nine fields in Read's order.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.areaUnitTemplateID);
            o.Write(d.group);
            o.Write(d.hideInAndroid);
            o.Write(d.id);
            FFVector3Serializer.Write(o, d.orientation);
            FFVector3Serializer.Write(o, d.position);
            FFVector3Serializer.Write(o, d.scale);
            Poli_ShapeMetadataSerializer.Write(o, d.shape);
            o.Write((int)d.type);
        }
    }
}
