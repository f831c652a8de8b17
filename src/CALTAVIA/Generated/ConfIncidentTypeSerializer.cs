/*
 * Converts an incident-type config to and from a binary stream. After a bool presence flag come
 * the description, the incident type as a 4-byte int, the name, a nested path-find value and a
 * 4-byte priority. Read takes them in the same order that Write puts them.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfIncidentTypeSerializer:IConfigSerializer
    {
        /// <summary>
        /// Returns null, so there is no field metadata for this type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument writes one false byte. Another type throws InvalidCastException
            // here.
            Write(writer, (ConfIncidentType)o);
        }
        public static ConfIncidentType Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfIncidentType d = new ConfIncidentType();
            d.desc = StringSerializer.Read(o);
            // Any int read here converts to IncidentType without error, whether or not a named
            // member has that value.
            d.incident_type = (IncidentType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            // The nested path-find value is read by its own serializer, so its full length is
            // consumed before priority is read.
            d.path_find = ConfPathFindSerializer.Read(o);
            d.priority = o.ReadInt32();

            return d;
        }
        public static void Write(BinaryWriter o, ConfIncidentType d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            StringSerializer.Write(o, d.desc);
            o.Write((int)d.incident_type);
            StringSerializer.Write(o, d.name);
            ConfPathFindSerializer.Write(o, d.path_find);
            // priority goes last, matching the final ReadInt32 in Read.
            o.Write(d.priority);
        }
    }
}
