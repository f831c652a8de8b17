/*
 * Persists a list of Boolean lists as nested binary data: an outer presence flag and Int32 count,
 * followed by each inner list encoded by ListBooleanSerializer. Read follows the same order, so
 * the outer count decides how many inner lists are pulled from the stream. Write and Read have to
 * change together, because any mismatch shifts every later byte.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

namespace CALTAVIA.Generated
{
    public class ListListBooleanSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (System.Collections.Generic.List<System.Collections.Generic.List<System.Boolean>>)o); }
        static public System.Collections.Generic.List<System.Collections.Generic.List<System.Boolean>> Read(System.IO.BinaryReader o) {
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            System.Collections.Generic.List<System.Collections.Generic.List<System.Boolean>> val = null;
             {
                var listSize = o.ReadInt32();
                val = new System.Collections.Generic.List<System.Collections.Generic.List<System.Boolean>>(listSize); 
                for (var i = 0; i < listSize; i++){
                     {
                        // Each inner list is decoded by ListBooleanSerializer, so what an absent
                        // inner list becomes depends on that serializer's format.
                        var _item = ListBooleanSerializer.Read(o);
                        val.Add(_item); 
                    }
                } 
            }
            return val;
        }
        static public void Write(System.IO.BinaryWriter o, System.Collections.Generic.List<System.Collections.Generic.List<System.Boolean>> val_) {
            // Null is recorded as a single false byte, which lets Read return null rather than an
            // empty list.
            o.Write(val_ != null);
            if (val_ == null)
                return;
             {
                var listSize = val_.Count;
                o.Write(listSize);
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = val_[i];
                        ListBooleanSerializer.Write(o, _item); 
                    }
                } 
            }
        }
    }
}
