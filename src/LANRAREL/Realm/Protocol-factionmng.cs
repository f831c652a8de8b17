/*
 * Defines the faction-management network messages: member quit, reject, remarks change,
 * training-ground queries, member lists, faction messages, name or badge change, notification
 * change and recruit conditions. Each request class is paired with a reply class whose
 * PROTOCOL_TYPE is the request's number plus one, for example 19706 and 19707. Every class hands
 * its type number to the LANRAREL.IO.Protocol base constructor. It then overrides MarshalField and
 * UnmarshalField, which match a field name and read or write that one field on an OctetsStream.
 * AppendTo builds a readable text form for logging. Lists go on the wire as a compact unsigned
 * count followed by the elements, and a null list is sent the same way as an empty one.
 */
namespace LANRAREL.Realm
{
    /// <summary>
    /// Request with a single long, factionid, that is written and read under the field name
    /// "factionid".
    /// </summary>
    public class FactionMemberQuit : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Must equal the first argument passed to the base constructor below, because
        /// GetProtocolType in AppendTo reports the value the base received; change both together.
        /// </summary>
        public const int PROTOCOL_TYPE = 19706;
        public long factionid = 0;
        /// <summary>
        /// The first base argument is the type number 19706; the second argument is passed through
        /// unchanged and its meaning lives in the base class.
        /// </summary>
        public FactionMemberQuit() : base(19706, 32) { }
        /// <summary>
        /// Compares the name exactly and case-sensitively; it returns true only after writing a
        /// field it recognises and false for any other name, so nothing is written for unknown
        /// names.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Writes factionid with the long overload of marshal; the matching read must use
            // unmarshal_long, or the byte width will not line up.
            if (fieldName=="factionid") { __os__.marshal(factionid); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Reads the same long width that MarshalField wrote, so a value such as 42 round-trips
            // to 42.
            if (fieldName=="factionid") { factionid = __os__.unmarshal_long(); return true; }
            return false;
        }
        /// <summary>
        /// Produces text shaped like {FactionMemberQuit:{type:19706,serial:S,factionid:42}}, where
        /// S is whatever GetSerial returns; the same builder is returned so calls can be chained.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberQuit:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",factionid:").Append(factionid);
            // Closes both the inner field brace and the outer class-name brace that were opened on
            // the first Append.
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply with no payload fields, so both field handlers reject every name and only the type and
    /// serial show up in AppendTo.
    /// </summary>
    public class FactionMemberQuit_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19707;
        public FactionMemberQuit_Re() : base(19707, 0) { }
        /// <summary>
        /// Always returns false because this reply has no fields to write.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }
        /// <summary>
        /// Always returns false; no field is read, so the stream position is left wherever the
        /// caller had it.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberQuit_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying one long named id, handled under the field name "id" rather than
    /// "factionid".
    /// </summary>
    public class FactionMemberReject : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19702;
        public long id = 0;
        public FactionMemberReject() : base(19702, 32) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Written as a long, so the read side must use unmarshal_long for the field to decode
            // correctly.
            if (fieldName=="id") { __os__.marshal(id); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="id") { id = __os__.unmarshal_long(); return true; }
            return false;
        }
        /// <summary>
        /// Output looks like {FactionMemberReject:{type:19702,serial:S,id:7}} for id 7.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberReject:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",id:").Append(id);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply carrying a list of GFactionApplicant records; it has no other fields.
    /// </summary>
    public class FactionMemberReject_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19703;
        /// <summary>
        /// Starts as an empty list, so a freshly built reply marshals a count of 0 without any null
        /// handling by the caller.
        /// </summary>
        public System.Collections.Generic.List<GFactionApplicant> applicants = new System.Collections.Generic.List<GFactionApplicant>();
        public FactionMemberReject_Re() : base(19703, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // The whole list is one named field: a count followed by each element in list order.
            if (fieldName=="applicants")
            {
                if (null != applicants)
                {
                    // The count goes first so the reader knows how many elements follow; for three
                    // applicants this writes 3 and then three marshalled records.
                    __os__.compact_uint32((uint)applicants.Count);
                    for (int __i2 = 0; __i2 < applicants.Count; ++__i2)
                        __os__.marshal(applicants[__i2]);
                }
                else
                {
                    // A null list is sent as a count of 0, so on the wire it looks exactly like an
                    // empty list, and the receiver always ends up with an empty, non-null list.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="applicants")
            {
                // Reads the count that MarshalField wrote before any element.
                uint __sz1 = __os__.uncompact_uint32();
                // Replaces any existing list and pre-sizes it to the count; a count above
                // int.MaxValue turns negative when cast to int, and the List constructor then
                // throws ArgumentOutOfRangeException.
                applicants = new System.Collections.Generic.List<GFactionApplicant>((int)__sz1);
                for (uint __i3 = 0; __i3 < __sz1; ++__i3)
                {
                    // A new instance is made for each element so that the entries in the list
                    // never share one object.
                    GFactionApplicant __x4 = new GFactionApplicant();
                    // The object returned by unmarshal is cast and stored, so the list holds
                    // whatever instance the stream hands back.
                    __x4 = (GFactionApplicant)(__os__.unmarshal(__x4));
                    applicants.Add(__x4);
                }
                return true;
            }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberReject_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",applicants:");
            // Unlike the wire form, the text form does tell null apart from empty: null prints as
            // null and empty prints as [].
            if (null != applicants)
            {
                sb.Append('[');
                for (int __i5 = 0; __i5 < applicants.Count; ++__i5)
                {
                    // The comma is written only before the second and later elements, so three
                    // applicants print as [a,b,c] with no trailing comma.
                    if (__i5 != 0)
                        sb.Append(',');
                    // Each element is formatted by ProtocolExtension.AppendEx instead of being
                    // appended directly.
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, applicants[__i5]);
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
    /// Request that pairs a roleid (long) with a remarks string; both are matched by name in each
    /// handler.
    /// </summary>
    public class FactionMemberRemarksChange : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19712;
        public long roleid = 0;
        /// <summary>
        /// Starts as an empty string rather than null, so a request whose remarks were never set
        /// still marshals a string value.
        /// </summary>
        public string remarks = "";
        public FactionMemberRemarksChange() : base(19712, 2048) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="roleid") { __os__.marshal(roleid); return true; }
            // Checked after roleid, but the name comparison decides which field is written, not
            // the order of the if statements.
            if (fieldName=="remarks") { __os__.marshal(remarks); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="roleid") { roleid = __os__.unmarshal_long(); return true; }
            // Read with unmarshal_String, which matches the string overload of marshal used on the
            // write side.
            if (fieldName=="remarks") { remarks = __os__.unmarshal_String(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberRemarksChange:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",roleid:").Append(roleid);
            // The string goes through AppendEx, while roleid, being a number, is appended
            // directly.
            sb.Append(",remarks:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, remarks);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply carrying one GFactionMember record named member.
    /// </summary>
    public class FactionMemberRemarksChange_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19713;
        /// <summary>
        /// Pre-built so that marshalling a new reply never has to deal with a null member.
        /// </summary>
        public GFactionMember member = new GFactionMember();
        public FactionMemberRemarksChange_Re() : base(19713, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="member") { __os__.marshal(member); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // The existing member is passed to unmarshal and the cast result is assigned back, so
            // the field then holds whatever object unmarshal returns.
            if (fieldName=="member") { member = (GFactionMember)(__os__.unmarshal(member)); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberRemarksChange_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",member:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, member);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying one roleid long under the field name "roleid".
    /// </summary>
    public class FactionMemberTrainingGroundGet : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19790;
        public long roleid = 0;
        /// <summary>
        /// The base receives 19790 and a second argument of 128, which differs from the 32 used by
        /// the quit and reject requests.
        /// </summary>
        public FactionMemberTrainingGroundGet() : base(19790, 128) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="roleid") { __os__.marshal(roleid); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Reads a long to match the long written by MarshalField.
            if (fieldName=="roleid") { roleid = __os__.unmarshal_long(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberTrainingGroundGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",roleid:").Append(roleid);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply holding a single GFactionMemberTrainingGround record named training_ground.
    /// </summary>
    public class FactionMemberTrainingGroundGet_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19791;
        public GFactionMemberTrainingGround training_ground = new GFactionMemberTrainingGround();
        public FactionMemberTrainingGroundGet_Re() : base(19791, 2048) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="training_ground") { __os__.marshal(training_ground); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // The field is replaced by the cast result of unmarshal, the same pattern used for
            // member and info in the other replies.
            if (fieldName=="training_ground") { training_ground = (GFactionMemberTrainingGround)(__os__.unmarshal(training_ground)); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberTrainingGroundGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The nested record is formatted through AppendEx and so appears inside the outer
            // braces after training_ground:.
            sb.Append(",training_ground:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, training_ground);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request with no fields; only its type number and serial carry meaning, and both field
    /// handlers return false.
    /// </summary>
    public class FactionMemberTrainingGroundListGet : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19788;
        public FactionMemberTrainingGroundListGet() : base(19788, 128) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberTrainingGroundListGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply carrying two independent lists, training_grounds and my_be_assisted_list, each with
    /// its own count prefix.
    /// </summary>
    public class FactionMemberTrainingGroundListGet_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19789;
        /// <summary>
        /// Both lists start empty, so a reply that fills only one of them still marshals a count of
        /// 0 for the other.
        /// </summary>
        public System.Collections.Generic.List<GFactionMemberTrainingGround> training_grounds = new System.Collections.Generic.List<GFactionMemberTrainingGround>();
        public System.Collections.Generic.List<GFactionMemberAssistInfo> my_be_assisted_list = new System.Collections.Generic.List<GFactionMemberAssistInfo>();
        public FactionMemberTrainingGroundListGet_Re() : base(19789, 2048) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Each list is its own named field, so writing training_grounds never touches
            // my_be_assisted_list.
            if (fieldName=="training_grounds")
            {
                if (null != training_grounds)
                {
                    // The count prefix for training_grounds; if there are 2 grounds, 2 is written
                    // and then the two records follow.
                    __os__.compact_uint32((uint)training_grounds.Count);
                    for (int __i14 = 0; __i14 < training_grounds.Count; ++__i14)
                        __os__.marshal(training_grounds[__i14]);
                }
                else
                {
                    // A null training_grounds list is sent as a count of 0, which the reader turns
                    // into an empty list.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            // Same count-then-elements layout as above, applied to the assist-info list.
            if (fieldName=="my_be_assisted_list")
            {
                if (null != my_be_assisted_list)
                {
                    __os__.compact_uint32((uint)my_be_assisted_list.Count);
                    for (int __i17 = 0; __i17 < my_be_assisted_list.Count; ++__i17)
                        __os__.marshal(my_be_assisted_list[__i17]);
                }
                else
                {
                    // A null assist list is also sent as 0 and comes back as an empty list.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="training_grounds")
            {
                uint __sz15 = __os__.uncompact_uint32();
                // Pre-sized to the decoded count; the same int cast applies, so a count above
                // int.MaxValue throws in the List constructor.
                training_grounds = new System.Collections.Generic.List<GFactionMemberTrainingGround>((int)__sz15);
                for (uint __i16 = 0; __i16 < __sz15; ++__i16)
                {
                    // A fresh GFactionMemberTrainingGround is made for each element read.
                    GFactionMemberTrainingGround __x16 = new GFactionMemberTrainingGround();
                    __x16 = (GFactionMemberTrainingGround)(__os__.unmarshal(__x16));
                    training_grounds.Add(__x16);
                }
                return true;
            }
            if (fieldName=="my_be_assisted_list")
            {
                uint __sz18 = __os__.uncompact_uint32();
                // Rebuilds my_be_assisted_list from its own count, independently of
                // training_grounds.
                my_be_assisted_list = new System.Collections.Generic.List<GFactionMemberAssistInfo>((int)__sz18);
                for (uint __i19 = 0; __i19 < __sz18; ++__i19)
                {
                    // Each assist-info element gets a fresh instance before unmarshal is called.
                    GFactionMemberAssistInfo __x20 = new GFactionMemberAssistInfo();
                    __x20 = (GFactionMemberAssistInfo)(__os__.unmarshal(__x20));
                    my_be_assisted_list.Add(__x20);
                }
                return true;
            }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMemberTrainingGroundListGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The two lists are printed one after the other, each either as null or as a
            // bracketed, comma-separated sequence.
            sb.Append(",training_grounds:");
            if (null != training_grounds)
            {
                sb.Append('[');
                for (int __i22 = 0; __i22 < training_grounds.Count; ++__i22)
                {
                    if (__i22 != 0)
                        sb.Append(',');
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, training_grounds[__i22]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            // This label begins with a comma because it follows the training_grounds output.
            sb.Append(",my_be_assisted_list:");
            if (null != my_be_assisted_list)
            {
                sb.Append('[');
                for (int __i23 = 0; __i23 < my_be_assisted_list.Count; ++__i23)
                {
                    if (__i23 != 0)
                        sb.Append(',');
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, my_be_assisted_list[__i23]);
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
    /// Request carrying a version long and a list of long ids.
    /// </summary>
    public class FactionMembersGet : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19654;
        public long version = 0;
        /// <summary>
        /// Starts empty, so marshalling sends a count of 0 unless ids are added.
        /// </summary>
        public System.Collections.Generic.List<long> ids = new System.Collections.Generic.List<long>();
        public FactionMembersGet() : base(19654, 1024) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="version") { __os__.marshal(version); return true; }
            if (fieldName=="ids")
            {
                if (null != ids)
                {
                    // Writes the number of ids and then each id as a long; for ids [5,9] this is
                    // 2, then 5, then 9.
                    __os__.compact_uint32((uint)ids.Count);
                    for (int __i26 = 0; __i26 < ids.Count; ++__i26)
                        __os__.marshal(ids[__i26]);
                }
                else
                {
                    // A null ids list is sent as 0 and arrives as an empty list.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="version") { version = __os__.unmarshal_long(); return true; }
            if (fieldName=="ids")
            {
                uint __sz27 = __os__.uncompact_uint32();
                // Capacity comes from the decoded count; values above int.MaxValue turn negative
                // when cast and make the constructor throw.
                ids = new System.Collections.Generic.List<long>((int)__sz27);
                for (uint __i28 = 0; __i28 < __sz27; ++__i28)
                {
                    // Elements are plain longs, so each is read directly with unmarshal_long, and
                    // no object is created per element.
                    long __x28 = 0;
                    __x28 = __os__.unmarshal_long();
                    ids.Add(__x28);
                }
                return true;
            }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMembersGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",version:").Append(version);
            sb.Append(",ids:");
            if (null != ids)
            {
                sb.Append('[');
                for (int __i29 = 0; __i29 < ids.Count; ++__i29)
                {
                    if (__i29 != 0)
                        sb.Append(',');
                    // Ids are numbers and are appended directly rather than through AppendEx, so
                    // [5,9] prints as [5,9].
                    sb.Append(ids[__i29]);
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
    /// Reply carrying a list of GFactionMember records plus a version long.
    /// </summary>
    public class FactionMembersGet_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19655;
        public System.Collections.Generic.List<GFactionMember> members = new System.Collections.Generic.List<GFactionMember>();
        public long version = 0;
        public FactionMembersGet_Re() : base(19655, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="members")
            {
                if (null != members)
                {
                    __os__.compact_uint32((uint)members.Count);
                    for (int __i31 = 0; __i31 < members.Count; ++__i31)
                        __os__.marshal(members[__i31]);
                }
                else
                {
                    // A null members list goes out as a count of 0, the same as an empty list.
                    __os__.compact_uint32(0);
                }
                return true;
            }
            // version is matched after members in the if chain, but only the field name decides
            // which branch runs.
            if (fieldName=="version") { __os__.marshal(version); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="members")
            {
                uint __sz32 = __os__.uncompact_uint32();
                // Rebuilds members at the decoded count; a count above int.MaxValue makes the List
                // constructor throw once cast to int.
                members = new System.Collections.Generic.List<GFactionMember>((int)__sz32);
                for (uint __i33 = 0; __i33 < __sz32; ++__i33)
                {
                    // Each member gets a new instance before unmarshal, so entries do not share an
                    // object.
                    GFactionMember __x33 = new GFactionMember();
                    __x33 = (GFactionMember)(__os__.unmarshal(__x33));
                    members.Add(__x33);
                }
                return true;
            }
            // Reads version as a long, matching the long write.
            if (fieldName=="version") { version = __os__.unmarshal_long(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMembersGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",members:");
            if (null != members)
            {
                sb.Append('[');
                for (int __i34 = 0; __i34 < members.Count; ++__i34)
                {
                    if (__i34 != 0)
                        sb.Append(',');
                    LANRAREL.IO.ProtocolExtension.AppendEx(sb, members[__i34]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            // In the text form version comes after the members list, matching the order of the
            // class's fields.
            sb.Append(",version:").Append(version);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying a factionid long and a message string.
    /// </summary>
    public class FactionMessageSend : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19672;
        public long factionid = 0;
        public string message = "";
        public FactionMessageSend() : base(19672, 20480) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { __os__.marshal(factionid); return true; }
            // The message string is written with the string overload of marshal.
            if (fieldName=="message") { __os__.marshal(message); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { factionid = __os__.unmarshal_long(); return true; }
            // The message is read back as a string with unmarshal_String.
            if (fieldName=="message") { message = __os__.unmarshal_String(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMessageSend:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",factionid:").Append(factionid);
            // The message goes through AppendEx; factionid, a number, is appended directly.
            sb.Append(",message:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, message);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply carrying a long, last_message_broadcast_time, and an int, message_broadcast_count.
    /// </summary>
    public class FactionMessageSend_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19673;
        public long last_message_broadcast_time = 0;
        public int message_broadcast_count = 0;
        public FactionMessageSend_Re() : base(19673, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="last_message_broadcast_time") { __os__.marshal(last_message_broadcast_time); return true; }
            // The count is an int, so it is written with the int overload and must be read back
            // with unmarshal_int, not unmarshal_long.
            if (fieldName=="message_broadcast_count") { __os__.marshal(message_broadcast_count); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="last_message_broadcast_time") { last_message_broadcast_time = __os__.unmarshal_long(); return true; }
            // Reads an int to match the int written for message_broadcast_count.
            if (fieldName=="message_broadcast_count") { message_broadcast_count = __os__.unmarshal_int(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionMessageSend_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // Both numbers are appended directly, for example
            // last_message_broadcast_time:T,message_broadcast_count:3.
            sb.Append(",last_message_broadcast_time:").Append(last_message_broadcast_time);
            sb.Append(",message_broadcast_count:").Append(message_broadcast_count);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying a factionid long, a name string and a badge int, each matched by its own
    /// field name.
    /// </summary>
    public class FactionNameOrBadgeChange : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19666;
        public long factionid = 0;
        public string name = "";
        public int badge = 0;
        public FactionNameOrBadgeChange() : base(19666, 2048) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { __os__.marshal(factionid); return true; }
            if (fieldName=="name") { __os__.marshal(name); return true; }
            // badge is an int and uses the int overload of marshal.
            if (fieldName=="badge") { __os__.marshal(badge); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { factionid = __os__.unmarshal_long(); return true; }
            if (fieldName=="name") { name = __os__.unmarshal_String(); return true; }
            // badge is read with unmarshal_int to match its int write.
            if (fieldName=="badge") { badge = __os__.unmarshal_int(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionNameOrBadgeChange:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",factionid:").Append(factionid);
            // name goes through AppendEx, while badge and factionid are appended as numbers.
            sb.Append(",name:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, name);
            sb.Append(",badge:").Append(badge);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply carrying a GFaction named info and a GCostOrBonusResult named cost.
    /// </summary>
    public class FactionNameOrBadgeChange_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19667;
        public GFaction info = new GFaction();
        /// <summary>
        /// Both info and cost are created up front, so marshalling a new reply always has objects
        /// to write.
        /// </summary>
        public GCostOrBonusResult cost = new GCostOrBonusResult();
        public FactionNameOrBadgeChange_Re() : base(19667, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="info") { __os__.marshal(info); return true; }
            if (fieldName=="cost") { __os__.marshal(cost); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="info") { info = (GFaction)(__os__.unmarshal(info)); return true; }
            // cost is replaced by the cast result of unmarshal, just as info is on the line above.
            if (fieldName=="cost") { cost = (GCostOrBonusResult)(__os__.unmarshal(cost)); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionNameOrBadgeChange_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, info);
            // Both nested records are formatted through AppendEx, info first and then cost.
            sb.Append(",cost:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, cost);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying a factionid long and a notification string.
    /// </summary>
    public class FactionNotificationChange : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19668;
        public long factionid = 0;
        public string notification = "";
        public FactionNotificationChange() : base(19668, 20480) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { __os__.marshal(factionid); return true; }
            // notification is written with the string overload of marshal.
            if (fieldName=="notification") { __os__.marshal(notification); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { factionid = __os__.unmarshal_long(); return true; }
            // notification is read with unmarshal_String.
            if (fieldName=="notification") { notification = __os__.unmarshal_String(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionNotificationChange:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",factionid:").Append(factionid);
            sb.Append(",notification:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, notification);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply carrying a single GFaction named info.
    /// </summary>
    public class FactionNotificationChange_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19669;
        public GFaction info = new GFaction();
        public FactionNotificationChange_Re() : base(19669, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="info") { __os__.marshal(info); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // info is replaced by whatever object unmarshal returns, after the cast to GFaction.
            if (fieldName=="info") { info = (GFaction)(__os__.unmarshal(info)); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionNotificationChange_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, info);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Request carrying a factionid long, the ints level and operation, and a manifesto string.
    /// </summary>
    public class FactionRecruitConditionSet : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19670;
        public long factionid = 0;
        public int level = 0;
        public int operation = 0;
        public string manifesto = "";
        public FactionRecruitConditionSet() : base(19670, 2048) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { __os__.marshal(factionid); return true; }
            if (fieldName=="level") { __os__.marshal(level); return true; }
            // operation is written as an int; the values it may take are not set out here.
            if (fieldName=="operation") { __os__.marshal(operation); return true; }
            if (fieldName=="manifesto") { __os__.marshal(manifesto); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="factionid") { factionid = __os__.unmarshal_long(); return true; }
            if (fieldName=="level") { level = __os__.unmarshal_int(); return true; }
            // Reads operation as an int to match its write.
            if (fieldName=="operation") { operation = __os__.unmarshal_int(); return true; }
            // manifesto is read as a string, matching the string write.
            if (fieldName=="manifesto") { manifesto = __os__.unmarshal_String(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRecruitConditionSet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",factionid:").Append(factionid);
            sb.Append(",level:").Append(level);
            sb.Append(",operation:").Append(operation);
            // manifesto goes through AppendEx, while the three numeric fields are appended
            // directly.
            sb.Append(",manifesto:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, manifesto);
            sb.Append("}}");
            return sb;
        }
    }

    /// <summary>
    /// Reply with level, operation and manifesto of the same types as the request, but with no
    /// factionid field.
    /// </summary>
    public class FactionRecruitConditionSet_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19671;
        public int level = 0;
        public int operation = 0;
        public string manifesto = "";
        public FactionRecruitConditionSet_Re() : base(19671, 0) { }
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Handles only level, operation and manifesto; a request for "factionid" returns false
            // here.
            if (fieldName=="level") { __os__.marshal(level); return true; }
            if (fieldName=="operation") { __os__.marshal(operation); return true; }
            if (fieldName=="manifesto") { __os__.marshal(manifesto); return true; }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName=="level") { level = __os__.unmarshal_int(); return true; }
            if (fieldName=="operation") { operation = __os__.unmarshal_int(); return true; }
            // manifesto is read with unmarshal_String, the same as in the request.
            if (fieldName=="manifesto") { manifesto = __os__.unmarshal_String(); return true; }
            return false;
        }
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRecruitConditionSet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The text form lists level, operation and manifesto in field order, after type and
            // serial.
            sb.Append(",level:").Append(level);
            sb.Append(",operation:").Append(operation);
            sb.Append(",manifesto:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, manifesto);
            sb.Append("}}");
            return sb;
        }
    }
}
