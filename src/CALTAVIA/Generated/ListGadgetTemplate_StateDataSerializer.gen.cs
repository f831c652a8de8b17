/*
 * Converts a list of GadgetTemplate state records to and from a binary stream as a presence flag,
 * an Int32 count, and then each element in order through GadgetTemplate_StateDataSerializer. Read
 * and Write must stay mirror images, because the reader has no framing beyond the flag and count
 * the writer put down. The interface members only cast and forward to the static pair, so typed
 * callers can use the static methods directly and skip the object path.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

namespace CALTAVIA.Generated
{
    public class ListGadgetTemplate_StateDataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException when o is a non-null object of another type, while
        /// a null o passes the cast and is written as absent.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (System.Collections.Generic.List<Metadata.GadgetTemplate.StateData>)o); }
        static public System.Collections.Generic.List<Metadata.GadgetTemplate.StateData> Read(System.IO.BinaryReader o) {
            // A false flag means the writer saw null, and nothing more follows in the stream for
            // this value.
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            System.Collections.Generic.List<Metadata.GadgetTemplate.StateData> val = null;
             {
                var listSize = o.ReadInt32();
                val = new System.Collections.Generic.List<Metadata.GadgetTemplate.StateData>(listSize); 
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = GadgetTemplate_StateDataSerializer.Read(o);
                        val.Add(_item); 
                    }
                } 
            }
            return val;
        }
        static public void Write(System.IO.BinaryWriter o, System.Collections.Generic.List<Metadata.GadgetTemplate.StateData> val_) {
            o.Write(val_ != null);
            if (val_ == null)
                return;
             {
                var listSize = val_.Count;
                o.Write(listSize);
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = val_[i];
                        GadgetTemplate_StateDataSerializer.Write(o, _item); 
                    }
                } 
            }
        }
    }
}
