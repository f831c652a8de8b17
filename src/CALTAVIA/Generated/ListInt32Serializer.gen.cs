/*
 * Stores a list of Int32 values in a binary stream and rebuilds it, using a one-byte presence
 * flag, an Int32 count and then the raw values, and Write and Read must keep that order. For
 * example, [5, 7] becomes 13 bytes: the flag, the count 2, then 5 and 7 at four bytes each. An
 * empty list takes 5 bytes, and null takes 1.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

namespace CALTAVIA.Generated
{
    public class ListInt32Serializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (System.Collections.Generic.List<System.Int32>)o); }
        static public System.Collections.Generic.List<System.Int32> Read(System.IO.BinaryReader o) {
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            System.Collections.Generic.List<System.Int32> val = null;
             {
                var listSize = o.ReadInt32();
                // The count sizes the list up front, so a negative count read from a corrupt
                // stream makes the List constructor throw ArgumentOutOfRangeException.
                val = new System.Collections.Generic.List<System.Int32>(listSize); 
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = o.ReadInt32();
                        val.Add(_item); 
                    }
                } 
            }
            return val;
        }
        static public void Write(System.IO.BinaryWriter o, System.Collections.Generic.List<System.Int32> val_) {
            o.Write(val_ != null);
            if (val_ == null)
                return;
             {
                var listSize = val_.Count;
                o.Write(listSize);
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = val_[i];
                        o.Write(_item); 
                    }
                } 
            }
        }
    }
}
