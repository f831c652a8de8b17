/*
 * Reads and writes ConfBigNumAbbreClause arrays in a length-prefixed binary layout, delegating
 * every element to ConfBigNumAbbreClauseSerializer. The layout is a bool for non-null, then an
 * Int32 count, then the elements.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBigNumAbbreClauseSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfBigNumAbbreClause[])o);
        }
    
        public static ConfBigNumAbbreClause[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBigNumAbbreClause[] items = null;
            int count = o.ReadInt32();
            items = new ConfBigNumAbbreClause[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBigNumAbbreClauseSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfBigNumAbbreClause[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            // With BinaryWriter's fixed sizes, a three-element array spends one byte on the flag
            // and four on this count before its elements. This bool-then-count order must match
            // Read.
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBigNumAbbreClauseSerializer.Write(o, d[i]);
            }
        }
    }
}
