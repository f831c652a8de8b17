/*
 * Converts a ConfExtraResource.extraMusicPackage to and from a binary stream. It writes a presence
 * flag, then ifvoice as a one-byte bool, then the two name strings through StringSerializer, and
 * Read consumes them in the same order. The IConfigSerializer members forward to the static Read
 * and Write.
 */
using UnityEngine;
using System.IO;
using CALTAVIA;
using System.Xml.Serialization;
namespace CALTAVIA.Generated {
public class ConfExtraResource_extraMusicPackageSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields
    {
        get
        {
            return null;
        }
    }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
        return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
        Write(writer, (ConfExtraResource.extraMusicPackage)o);
    }
    public static ConfExtraResource.extraMusicPackage Read(BinaryReader o)
    {
        // A false flag means Write was given null; no field bytes follow, so the reader is already
        // at the next record.
        if (!o.ReadBoolean()) return null;
        ConfExtraResource.extraMusicPackage d = new ConfExtraResource.extraMusicPackage();
        d.ifvoice = o.ReadBoolean();
        d.musicbnkname = StringSerializer.Read(o);
        d.musicpckname = StringSerializer.Read(o);
        return d;
    }
    public static void Write(BinaryWriter o, ConfExtraResource.extraMusicPackage d)
    {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.ifvoice);
        StringSerializer.Write(o, d.musicbnkname);
        StringSerializer.Write(o, d.musicpckname);
    }
}
}
