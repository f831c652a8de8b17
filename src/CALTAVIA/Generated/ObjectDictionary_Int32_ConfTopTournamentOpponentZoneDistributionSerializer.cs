/*
 * Converts an int-keyed dictionary of ConfTopTournamentOpponentZoneDistribution values to and from
 * a binary stream: a presence flag, a 32-bit count, then each key followed by its value.
 * ConfTopTournamentOpponentZoneDistributionSerializer handles the values, and the interface
 * members forward to the static Read and Write, which mirror each other.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTopTournamentOpponentZoneDistributionSerializer : IConfigSerializer
        {
            public ConfigFieldInfo[] Fields
            {
                get
                {
                    // No field list is given for the dictionary itself.
                    return null;
                }
            }

            object IConfigSerializer.Read(BinaryReader reader)
            {
                return Read(reader);
            }

            void IConfigSerializer.Write(BinaryWriter writer, object o)
            {
                Write(writer, (ObjectDictionary<int, ConfTopTournamentOpponentZoneDistribution>)o);
            }

            public static ObjectDictionary<int, ConfTopTournamentOpponentZoneDistribution> Read(BinaryReader o)
            {
                // A false flag returns null at once; a true one is followed by the count and
                // pairs.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTopTournamentOpponentZoneDistribution> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTopTournamentOpponentZoneDistribution>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTopTournamentOpponentZoneDistribution data;
                    data = ConfTopTournamentOpponentZoneDistributionSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTopTournamentOpponentZoneDistribution> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // Each key is written before its value, in the dictionary's enumeration order,
                // which Read reproduces when adding.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTopTournamentOpponentZoneDistributionSerializer.Write(o, d[key]);
                }
            }

        } 
}
