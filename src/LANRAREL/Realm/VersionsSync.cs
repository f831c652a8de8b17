/*
 * Carries a map of version strings as protocol type 211. Named-field hooks write or read only the
 * versions field, and AppendTo gives a brace-delimited text form. On the wire the map is a compact
 * count followed by key/value pairs, and reading builds a new dictionary from that count.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{

/// <summary>
///本文件为自动生成
/// </summary>
public class VersionsSync : Protocol
{
    /// <summary>
    /// Same value as the 211 passed to the base constructor below, so keep the two equal.
    /// </summary>
    public const int PROTOCOL_TYPE = 211;

    /// <summary>
    /// Both keys and values are strings; if the field is set to null it is marshalled as an empty
    /// map.
    /// </summary>
    public Dictionary<string, string> versions = new Dictionary<string, string>(); // 版本信息

    public VersionsSync() : base(211, 10240)
    { }

    /// <summary>
    /// Returns true only for "versions", after writing it; any other name writes nothing and
    /// returns false.
    /// </summary>
    protected override bool MarshalField(string fieldName, OctetsStream __os__)
    {
        if (fieldName == "versions") // Dictionary<string, string>
        {
            if (versions != null)
            {
                // Writes each key and then its value, in dictionary enumeration order; two entries
                // give count 2, then k1, v1, k2, v2.
                __os__.compact_uint32((uint)versions.Count);
                foreach(var __pair__ in versions)
                {
                    var k = __pair__.Key;
                    __os__.marshal(k);
                    var v = __pair__.Value;
                    __os__.marshal(v);
                }
            }
            else
            {
                // A null map is sent as count 0, so the reader gets an empty dictionary, not null.
                __os__.compact_uint32(0);
            }
            return true;
        }

        return false;
    }

    protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
    {
        if (fieldName == "versions") // Dictionary<string, string>
        {
            var __sizeOfCollection__ = __os__.uncompact_uint32();
            // Replaces the whole dictionary rather than merging, with capacity preset from the
            // count.
            versions = new Dictionary<string, string>((int)__sizeOfCollection__);
            for (var __i__ = 0u; __i__ < __sizeOfCollection__; ++__i__)
            {
                var k = "";
                k = __os__.unmarshal_String();
                var v = "";
                v = __os__.unmarshal_String();
                // Add throws if a key repeats in the stream, so a duplicated key makes the read
                // fail.
                versions.Add(k, v);
            }
            return true;
        }

        return false;
    }

    public override StringBuilder AppendTo(StringBuilder sb)
    {
        sb.Append("{VersionsSync:{");
        sb.Append("type:").Append(GetProtocolType());
        sb.Append(",serial:").Append(GetSerial());
        sb.Append(",versions:");
        if (versions != null)
        {
            sb.Append('{');
            var __i__ = 0;
            foreach(var pair in versions)
            {
                // Puts a comma before every pair except the first, e.g. {a:1,b:2}.
                if (__i__++ != 0) sb.Append(',');
                sb.AppendEx(pair.Key);
                sb.Append(":");
                sb.AppendEx(pair.Value);
            }
            sb.Append("}");
        }
        else
        {
            // Prints null so a missing map can be told apart from an empty one, which prints {}.
            sb.Append("null");
        }
        sb.Append("}}");
        return sb;
    }
}

}
