/*
 * Defines network messages for faction training-ground heroes, faction version sync and farm
 * actions (assistant purchase, award collection, friend lists, friend status), each as a subclass
 * of LANRAREL.IO.Protocol. Every class repeats the same three hooks. MarshalField and
 * UnmarshalField are called with one field name at a time, and each writes or reads just that
 * field on a shared OctetsStream. AppendTo renders the message as braces-and-colons text for
 * logging. Lists and maps travel as a compact uint32 count followed by their entries. A null
 * collection is written with count 0, so it comes back as an empty collection rather than null.
 */
using System.Collections.Generic;

namespace LANRAREL.Realm
{
    /// <summary>
    /// Response carrying a list of heroes; its only wire field is "heroes", encoded as a counted
    /// sequence of GSimpleHero objects.
    /// </summary>
    public class FactionTrainingGroundHeroRefresh_Re : LANRAREL.IO.Protocol    {
        /// <summary>
        /// Equals the first argument passed to the base constructor, so code can name the message
        /// type without creating an instance.
        /// </summary>
        public const int PROTOCOL_TYPE = 19783;
        public List<GSimpleHero> heroes = new List<GSimpleHero>();
        /// <summary>
        /// Passes the type code and a second, class-specific value to the base; the field
        /// initializer has already created an empty heroes list by the time this runs.
        /// </summary>
        public FactionTrainingGroundHeroRefresh_Re() : base(19783, 65536)
        {
        }
        /// <summary>
        /// Writes only the field whose name is given and returns true; any other name returns
        /// false, which tells the caller this class did not handle it.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("heroes" == fieldName)
            {
                if(heroes != null)
                {
                    // Writes the element count before the elements, so the reader knows how many
                    // GSimpleHero objects follow; for three heroes the stream gets count 3 and
                    // then three marshalled objects.
                    __os__.compact_uint32((uint)heroes.Count);
                    for(int i = 0; i < heroes.Count; i++)
                    {
                        __os__.marshal(heroes[i]);
                    }
                }
                else
                {
                    // A null list is written the same way as an empty one, so after a round trip
                    // the receiver sees an empty list, never null.
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Reads the field named by the caller and replaces the current list wholesale instead of
        /// appending to it; unknown names return false with nothing read from the stream.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("heroes" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                // The count is used as the initial capacity; a count above int.MaxValue turns
                // negative in the cast, and the List constructor then throws
                // ArgumentOutOfRangeException before any element is read.
                heroes = new List<GSimpleHero>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    GSimpleHero item = new GSimpleHero();
                    // A fresh instance goes to unmarshal, and the object it returns, cast back to
                    // GSimpleHero, is what gets stored; a returned object of another type would
                    // throw InvalidCastException here.
                    item = (GSimpleHero)__os__.unmarshal(item);
                    heroes.Add(item);
                }
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Appends to the given builder and returns that same builder, producing text such as
        /// {FactionTrainingGroundHeroRefresh_Re:{type:19783,serial:…,heroes:[…]}}.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionTrainingGroundHeroRefresh_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",heroes:");
            // Keeps null and empty apart in the log text ("null" versus "[]"), even though the
            // wire encoding writes both as count 0.
            if(heroes != null)
            {
                sb.Append('[');
                for(int i = 0; i < heroes.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    // Each hero is rendered through AppendEx and separated by commas, with no
                    // comma before the first element.
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, heroes[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request with three fixed-size scalar fields: two hero ids held as long and an int index; it
    /// has no collections, so nothing depends on a count.
    /// </summary>
    public class FactionTrainingGroundPlay : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19784;
        public long train_hero_uuid = 0L;
        public long rest_hero_uuid = 0L;
        public int index = 0;
        /// <summary>
        /// The second base argument differs from class to class in this file; it is passed through
        /// unchanged.
        /// </summary>
        public FactionTrainingGroundPlay() : base(19784, 128)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("train_hero_uuid" == fieldName)
            {
                // Overload resolution picks marshal(long) for the uuid fields and marshal(int) for
                // index, so the reader must use unmarshal_long and unmarshal_int for the matching
                // names.
                __os__.marshal(train_hero_uuid);
                return true;
            }
            
            if("rest_hero_uuid" == fieldName)
            {
                __os__.marshal(rest_hero_uuid);
                return true;
            }
            
            if("index" == fieldName)
            {
                __os__.marshal(index);
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Each name is handled on its own, so the order of fields on the stream is set entirely by
        /// the sequence of names the caller passes, not by this method.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("train_hero_uuid" == fieldName)
            {
                // Reading a long here is what keeps this in step with the long written in
                // MarshalField; reading an int instead would misalign every field that follows.
                train_hero_uuid = __os__.unmarshal_long();
                return true;
            }
            
            if("rest_hero_uuid" == fieldName)
            {
                rest_hero_uuid = __os__.unmarshal_long();
                return true;
            }
            
            if("index" == fieldName)
            {
                index = __os__.unmarshal_int();
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Field values are appended as plain numbers, e.g.
        /// {FactionTrainingGroundPlay:{type:19784,serial:…,train_hero_uuid:5,rest_hero_uuid:9,index:0}}.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionTrainingGroundPlay:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",train_hero_uuid:").Append(train_hero_uuid);
            sb.Append(",rest_hero_uuid:").Append(rest_hero_uuid);
            sb.Append(",index:").Append(index);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Response returning a list of GRoleFactionTrainingHero entries under the field name "heros",
    /// spelled that way in the field, the name literal and the log key alike.
    /// </summary>
    public class FactionTrainingGroundPlay_Re : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19785;
        /// <summary>
        /// The name literal checked in MarshalField and UnmarshalField must match "heros" exactly,
        /// or the field is silently reported as unhandled.
        /// </summary>
        public List<GRoleFactionTrainingHero> heros = new List<GRoleFactionTrainingHero>();
        public FactionTrainingGroundPlay_Re() : base(19785, 2048)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("heros" == fieldName)
            {
                if(heros != null)
                {
                    // Count first, then each element marshalled in list order; the reader rebuilds
                    // the list in the same order.
                    __os__.compact_uint32((uint)heros.Count);
                    for(int i = 0; i < heros.Count; i++)
                    {
                        __os__.marshal(heros[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("heros" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                // Replaces any existing list; the receiver's list always matches the decoded
                // count, and a count of zero leaves an empty list.
                heros = new List<GRoleFactionTrainingHero>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    GRoleFactionTrainingHero item = new GRoleFactionTrainingHero();
                    // The cast uses the type the field declares; the stream's unmarshal decides
                    // which object is returned.
                    item = (GRoleFactionTrainingHero)__os__.unmarshal(item);
                    heros.Add(item);
                }
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            // Output keys repeat the field names, so log readers see "heros" as well.
            sb.Append("{FactionTrainingGroundPlay_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",heros:");
            if(heros != null)
            {
                sb.Append('[');
                for(int i = 0; i < heros.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, heros[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Message carrying an int type value plus a list of GFactionVersion entries; the two fields
    /// are marshalled independently by name.
    /// </summary>
    public class FactionVersionsSync : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19735;
        public int type = 0;
        public List<GFactionVersion> versions = new List<GFactionVersion>();
        /// <summary>
        /// The second base argument for this class is 0, unlike the other classes here.
        /// </summary>
        public FactionVersionsSync() : base(19735, 0)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // The int field named type is a message field, separate from the protocol type code
            // returned by GetProtocolType.
            if("type" == fieldName)
            {
                __os__.marshal(type);
                return true;
            }
            
            if("versions" == fieldName)
            {
                if(versions != null)
                {
                    // Count, then each GFactionVersion; a null list encodes as count 0 and decodes
                    // as an empty list.
                    __os__.compact_uint32((uint)versions.Count);
                    for(int i = 0; i < versions.Count; i++)
                    {
                        __os__.marshal(versions[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("type" == fieldName)
            {
                // Reads the int message field; it does not affect the protocol type code.
                type = __os__.unmarshal_int();
                return true;
            }
            
            if("versions" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                // A fresh list sized to the count replaces the old one even when count is 0.
                versions = new List<GFactionVersion>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    GFactionVersion item = new GFactionVersion();
                    item = (GFactionVersion)__os__.unmarshal(item);
                    versions.Add(item);
                }
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionVersionsSync:{");
            // The log text contains two "type" keys: this first one is the protocol type code, and
            // the one two lines below is the int field of the same name.
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // Appends the message field type, so a message with type 2 logs as
            // …type:19735,serial:…,type:2,…
            sb.Append(",type:").Append(type);
            sb.Append(",versions:");
            if(versions != null)
            {
                sb.Append('[');
                for(int i = 0; i < versions.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, versions[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request naming a farm area and an assistant by int id; both are plain ints handled by name.
    /// </summary>
    public class FarmAssistantBuy : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19614;
        public int farmAreaId = 0;
        public int assistantId = 0;
        public FarmAssistantBuy() : base(19614, 1024)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Each name branch returns right after writing, so one call never writes more than one
            // field.
            if("farmAreaId" == fieldName)
            {
                __os__.marshal(farmAreaId);
                return true;
            }
            
            if("assistantId" == fieldName)
            {
                __os__.marshal(assistantId);
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("farmAreaId" == fieldName)
            {
                // Reads exactly one int for this name, matching the int written by
                // marshal(farmAreaId).
                farmAreaId = __os__.unmarshal_int();
                return true;
            }
            
            if("assistantId" == fieldName)
            {
                assistantId = __os__.unmarshal_int();
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            // Logs both ids as numbers in the same order as the field declarations.
            sb.Append("{FarmAssistantBuy:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",farmAreaId:").Append(farmAreaId);
            sb.Append(",assistantId:").Append(assistantId);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Response with a single nested GCostOrBonusResult; the whole object is marshalled as one unit
    /// under the name "assistantCost".
    /// </summary>
    public class FarmAssistantBuy_Re : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19615;
        /// <summary>
        /// Initialized to a new instance, so a message built locally already has a non-null object
        /// to marshal.
        /// </summary>
        public GCostOrBonusResult assistantCost = new GCostOrBonusResult();
        public FarmAssistantBuy_Re() : base(19615, 2048)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("assistantCost" == fieldName)
            {
                // The nested object is handed to the stream's marshal, with no count or null
                // marker written here.
                __os__.marshal(assistantCost);
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("assistantCost" == fieldName)
            {
                // The current object goes to unmarshal, and the returned object, cast back,
                // replaces the field.
                assistantCost = (GCostOrBonusResult)__os__.unmarshal(assistantCost);
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FarmAssistantBuy_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // sb.Append returns the builder, so the key is written first and AppendEx then appends
            // the nested value right after it.
            LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",assistantCost:"), assistantCost);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request holding a list of int farm area ids, encoded as a count followed by one int per id.
    /// </summary>
    public class FarmAwards : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19604;
        public List<int> farmAreaIds = new List<int>();
        public FarmAwards() : base(19604, 1024)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("farmAreaIds" == fieldName)
            {
                if(farmAreaIds != null)
                {
                    // For ids [4,7] the stream gets count 2, then int 4, then int 7.
                    __os__.compact_uint32((uint)farmAreaIds.Count);
                    for(int i = 0; i < farmAreaIds.Count; i++)
                    {
                        __os__.marshal(farmAreaIds[i]);
                    }
                }
                else
                {
                    // Null is encoded as an empty list; the receiver cannot tell the two apart.
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("farmAreaIds" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                // Capacity comes from the decoded count; ints are then read one by one and added
                // in stream order.
                farmAreaIds = new List<int>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    farmAreaIds.Add(__os__.unmarshal_int());
                }
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FarmAwards:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",farmAreaIds:");
            if(farmAreaIds != null)
            {
                sb.Append('[');
                for(int i = 0; i < farmAreaIds.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    // Ints are appended directly, without AppendEx, so [4,7] logs as
                    // farmAreaIds:[4,7].
                    sb.Append(farmAreaIds[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Response with five fields: a list of succeeded ids, a map from int to int lists, two
    /// GCostOrBonusResult totals, and a map from int to GFarmAward. Each field is encoded
    /// separately when its name is passed in.
    /// </summary>
    public class FarmAwards_Re : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19605;
        public List<int> successIds = new List<int>();
        /// <summary>
        /// Map values are themselves lists, so the encoding nests a count inside each entry.
        /// </summary>
        public Dictionary<int, List<int>> criticalMap = new Dictionary<int, List<int>>();
        public GCostOrBonusResult totalAward = new GCostOrBonusResult();
        public GCostOrBonusResult awardByWormHelper = new GCostOrBonusResult();
        /// <summary>
        /// Keyed by int, with one GFarmAward object per key.
        /// </summary>
        public Dictionary<int, GFarmAward> awardInfo = new Dictionary<int, GFarmAward>();
        public FarmAwards_Re() : base(19605, 4096)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("successIds" == fieldName)
            {
                if(successIds != null)
                {
                    // Same counted int sequence as in FarmAwards; [1,5] becomes count 2, int 1,
                    // int 5.
                    __os__.compact_uint32((uint)successIds.Count);
                    for(int i = 0; i < successIds.Count; i++)
                    {
                        __os__.marshal(successIds[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            if("criticalMap" == fieldName)
            {
                if(criticalMap != null)
                {
                    // Writes the entry count, then for each entry the int key, the inner list's
                    // count and its ints. {3:[1,2]} becomes count 1, int 3, count 2, int 1, int 2.
                    __os__.compact_uint32((uint)criticalMap.Count);
                    // Entries are written in the dictionary's enumeration order, so the order on
                    // the wire is not something the reader should depend on.
                    foreach(KeyValuePair<int, List<int>> pair in criticalMap)
                    {
                        __os__.marshal(pair.Key);
                        List<int> values = pair.Value;
                        if(values != null)
                        {
                            __os__.compact_uint32((uint)values.Count);
                            for(int i = 0; i < values.Count; i++)
                            {
                                __os__.marshal(values[i]);
                            }
                        }
                        else
                        {
                            // A null inner list is written as count 0, so the reader gets an empty
                            // list for that key, not null.
                            __os__.compact_uint32(0u);
                        }
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            if("totalAward" == fieldName)
            {
                // The nested result object is written whole; no count or null marker is added
                // here.
                __os__.marshal(totalAward);
                return true;
            }
            
            if("awardByWormHelper" == fieldName)
            {
                __os__.marshal(awardByWormHelper);
                return true;
            }
            
            if("awardInfo" == fieldName)
            {
                if(awardInfo != null)
                {
                    // Count, then key and award object alternating for each entry.
                    __os__.compact_uint32((uint)awardInfo.Count);
                    foreach(KeyValuePair<int, GFarmAward> pair in awardInfo)
                    {
                        __os__.marshal(pair.Key);
                        __os__.marshal(pair.Value);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("successIds" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                successIds = new List<int>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    successIds.Add(__os__.unmarshal_int());
                }
                return true;
            }
            
            if("criticalMap" == fieldName)
            {
                // Reads the outer count, then for each entry the key, the inner count and that
                // many ints, mirroring the writer field for field.
                uint count = __os__.uncompact_uint32();
                criticalMap = new Dictionary<int, List<int>>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    int key = __os__.unmarshal_int();
                    uint valueCount = __os__.uncompact_uint32();
                    // Each inner list gets its own capacity from its own count; a count above
                    // int.MaxValue becomes negative and the List constructor throws.
                    List<int> values = new List<int>((int)valueCount);
                    for(uint j = 0u; j < valueCount; j++)
                    {
                        values.Add(__os__.unmarshal_int());
                    }
                    // Dictionary.Add throws ArgumentException on a repeated key, so a stream with
                    // the same key twice aborts the read part-way.
                    criticalMap.Add(key, values);
                }
                return true;
            }
            
            if("totalAward" == fieldName)
            {
                // The existing object is passed to unmarshal, and the returned, cast object
                // becomes the new field value.
                totalAward = (GCostOrBonusResult)__os__.unmarshal(totalAward);
                return true;
            }
            
            if("awardByWormHelper" == fieldName)
            {
                awardByWormHelper = (GCostOrBonusResult)__os__.unmarshal(awardByWormHelper);
                return true;
            }
            
            if("awardInfo" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                // A new dictionary replaces the old one; any entries held before the read are
                // dropped.
                awardInfo = new Dictionary<int, GFarmAward>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    int key = __os__.unmarshal_int();
                    GFarmAward award = new GFarmAward();
                    // Each award starts as a fresh GFarmAward and is replaced by the object
                    // unmarshal returns, so entries never share one instance.
                    award = (GFarmAward)__os__.unmarshal(award);
                    // A duplicate key throws here as well.
                    awardInfo.Add(key, award);
                }
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FarmAwards_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // Lists log in square brackets and maps in braces, with key:value pairs inside.
            sb.Append(",successIds:");
            if(successIds != null)
            {
                sb.Append('[');
                for(int i = 0; i < successIds.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    sb.Append(successIds[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",criticalMap:");
            if(criticalMap != null)
            {
                sb.Append('{');
                // n counts entries so that only the first one is written without a leading comma;
                // Dictionary has no index to test instead.
                int n = 0;
                foreach(KeyValuePair<int, List<int>> pair in criticalMap)
                {
                    if(n++ != 0) sb.Append(',');
                    sb.Append(pair.Key);
                    sb.Append(":");
                    // A null inner list logs as "null", while on the wire it would have been
                    // written as count 0.
                    if(pair.Value != null)
                    {
                        sb.Append('[');
                        for(int i = 0; i < pair.Value.Count; i++)
                        {
                            if(i != 0) sb.Append(',');
                            sb.Append(pair.Value[i]);
                        }
                        sb.Append("]");
                    }
                    else
                    {
                        sb.Append("null");
                    }
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            // Each nested result is logged through AppendEx right after its key, using the builder
            // that Append returns.
            LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",totalAward:"), totalAward);
            LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",awardByWormHelper:"), awardByWormHelper);
            sb.Append(",awardInfo:");
            if(awardInfo != null)
            {
                sb.Append('{');
                int n = 0;
                foreach(KeyValuePair<int, GFarmAward> pair in awardInfo)
                {
                    if(n++ != 0) sb.Append(',');
                    sb.Append(pair.Key);
                    sb.Append(":");
                    // Keys are plain ints and values go through AppendEx, e.g.
                    // awardInfo:{2:…,8:…}.
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, pair.Value);
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying two friend id lists side by side: plain long ids and GServerRoleId objects.
    /// Each list is encoded on its own, and nothing here checks that the two agree.
    /// </summary>
    public class FarmFriendListGet : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19606;
        public List<long> friendRoleIds = new List<long>();
        public List<GServerRoleId> friendRoleIdsNew = new List<GServerRoleId>();
        public FarmFriendListGet() : base(19606, 2048)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("friendRoleIds" == fieldName)
            {
                if(friendRoleIds != null)
                {
                    __os__.compact_uint32((uint)friendRoleIds.Count);
                    for(int i = 0; i < friendRoleIds.Count; i++)
                    {
                        // Each id is written with marshal(long), matching unmarshal_long on the
                        // reading side.
                        __os__.marshal(friendRoleIds[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            if("friendRoleIdsNew" == fieldName)
            {
                if(friendRoleIdsNew != null)
                {
                    __os__.compact_uint32((uint)friendRoleIdsNew.Count);
                    for(int i = 0; i < friendRoleIdsNew.Count; i++)
                    {
                        // Each GServerRoleId goes through the stream's object marshal instead of a
                        // primitive overload.
                        __os__.marshal(friendRoleIdsNew[i]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("friendRoleIds" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                // A fresh list of longs sized to the count replaces the current one.
                friendRoleIds = new List<long>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    friendRoleIds.Add(__os__.unmarshal_long());
                }
                return true;
            }
            
            if("friendRoleIdsNew" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                friendRoleIdsNew = new List<GServerRoleId>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    GServerRoleId item = new GServerRoleId();
                    // Same fresh-instance-then-cast pattern as the other object lists; the stored
                    // item is whatever unmarshal returns.
                    item = (GServerRoleId)__os__.unmarshal(item);
                    friendRoleIdsNew.Add(item);
                }
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FarmFriendListGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",friendRoleIds:");
            if(friendRoleIds != null)
            {
                sb.Append('[');
                for(int i = 0; i < friendRoleIds.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    // long ids log as plain numbers.
                    sb.Append(friendRoleIds[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",friendRoleIdsNew:");
            if(friendRoleIdsNew != null)
            {
                sb.Append('[');
                for(int i = 0; i < friendRoleIdsNew.Count; i++)
                {
                    if(i != 0) sb.Append(',');
                    // Object ids are rendered through AppendEx, so their text format comes from
                    // that helper.
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, friendRoleIdsNew[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Response with two maps from friend id to an int count: one keyed by long and one keyed by
    /// GServerRoleId.
    /// </summary>
    public class FarmFriendListGet_Re : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19607;
        public Dictionary<long, int> wormCountMap = new Dictionary<long, int>();
        /// <summary>
        /// Lookups in this map use GServerRoleId's own Equals and GetHashCode, so a different
        /// instance with the same content finds an entry only if that type defines value equality.
        /// </summary>
        public Dictionary<GServerRoleId, int> wormCountMapNew = new Dictionary<GServerRoleId, int>();
        public FarmFriendListGet_Re() : base(19607, 2048)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("wormCountMap" == fieldName)
            {
                if(wormCountMap != null)
                {
                    __os__.compact_uint32((uint)wormCountMap.Count);
                    // Each entry is written as a long key followed by an int value; for {10:3} the
                    // stream gets count 1, long 10, int 3.
                    foreach(KeyValuePair<long, int> pair in wormCountMap)
                    {
                        __os__.marshal(pair.Key);
                        __os__.marshal(pair.Value);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            if("wormCountMapNew" == fieldName)
            {
                if(wormCountMapNew != null)
                {
                    __os__.compact_uint32((uint)wormCountMapNew.Count);
                    foreach(KeyValuePair<GServerRoleId, int> pair in wormCountMapNew)
                    {
                        // The key goes through object marshal and the value through marshal(int);
                        // the reader must follow the same key-then-value order.
                        __os__.marshal(pair.Key);
                        __os__.marshal(pair.Value);
                    }
                }
                else
                {
                    __os__.compact_uint32(0u);
                }
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("wormCountMap" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                wormCountMap = new Dictionary<long, int>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    // The key is read as a long and the value as an int, matching the types the
                    // writer used; a repeated key makes Add throw.
                    long key = __os__.unmarshal_long();
                    int value = __os__.unmarshal_int();
                    wormCountMap.Add(key, value);
                }
                return true;
            }
            
            if("wormCountMapNew" == fieldName)
            {
                uint count = __os__.uncompact_uint32();
                wormCountMapNew = new Dictionary<GServerRoleId, int>((int)count);
                for(uint i = 0u; i < count; i++)
                {
                    GServerRoleId key = new GServerRoleId();
                    // Every key is a freshly decoded object, so equality between keys follows the
                    // rules GServerRoleId defines.
                    key = (GServerRoleId)__os__.unmarshal(key);
                    int value = __os__.unmarshal_int();
                    // Add throws if two decoded keys compare equal, which depends on
                    // GServerRoleId's equality.
                    wormCountMapNew.Add(key, value);
                }
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FarmFriendListGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",wormCountMap:");
            if(wormCountMap != null)
            {
                sb.Append('{');
                // The comma counter works as in the other map outputs, placing separators between
                // entries only.
                int n = 0;
                foreach(KeyValuePair<long, int> pair in wormCountMap)
                {
                    if(n++ != 0) sb.Append(',');
                    sb.Append(pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",wormCountMapNew:");
            if(wormCountMapNew != null)
            {
                sb.Append('{');
                int n = 0;
                foreach(KeyValuePair<GServerRoleId, int> pair in wormCountMapNew)
                {
                    if(n++ != 0) sb.Append(',');
                    // Object keys are rendered through AppendEx before the colon, and the int
                    // value is appended directly.
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, pair.Key);
                    sb.Append(":");
                    sb.Append(pair.Value);
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request naming one friend twice: as a long id and as a GServerRoleId object, each marshalled
    /// by its own name.
    /// </summary>
    public class FarmFriendStatus : LANRAREL.IO.Protocol    {
        public const int PROTOCOL_TYPE = 19608;
        public long friendRoleId = 0L;
        /// <summary>
        /// Starts as a new instance, so marshalling a freshly built message passes a non-null
        /// object to the stream.
        /// </summary>
        public GServerRoleId friendRoleIdNew = new GServerRoleId();
        public FarmFriendStatus() : base(19608, 1024)
        {
        }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("friendRoleId" == fieldName)
            {
                // marshal(long) is chosen by overload; the matching branch in UnmarshalField reads
                // it back with unmarshal_long.
                __os__.marshal(friendRoleId);
                return true;
            }
            
            if("friendRoleIdNew" == fieldName)
            {
                __os__.marshal(friendRoleIdNew);
                return true;
            }
            
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if("friendRoleId" == fieldName)
            {
                friendRoleId = __os__.unmarshal_long();
                return true;
            }
            
            if("friendRoleIdNew" == fieldName)
            {
                // The returned object, cast back, replaces the field; the previous instance is
                // only passed in as the target.
                friendRoleIdNew = (GServerRoleId)__os__.unmarshal(friendRoleIdNew);
                return true;
            }
            
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FarmFriendStatus:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",friendRoleId:").Append(friendRoleId);
            // Logs the long id as a number and the object id through AppendEx, keeping the
            // declaration order.
            LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",friendRoleIdNew:"), friendRoleIdNew);
            sb.Append("}}");
            return sb;
        }
    }
}
