/*
 * Writes and reads a list of LightRenderMetadata entries in a binary stream and hands each entry
 * to LightRenderMetadataSerializer. The list itself carries only a presence flag and an Int32
 * count, so the element bytes follow one another with no separators. Each read must therefore
 * consume exactly the bytes the matching write produced. The non-generic interface members let
 * callers that work with object values reach the same static code.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Metadata;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

namespace CALTAVIA.Generated
{
    public class ListLightRenderMetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (System.Collections.Generic.List<Metadata.LightRenderMetadata>)o); }
        static public System.Collections.Generic.List<Metadata.LightRenderMetadata> Read(System.IO.BinaryReader o) {
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            System.Collections.Generic.List<Metadata.LightRenderMetadata> val = null;
             {
                // If the stream ends before the four count bytes, ReadInt32 throws
                // EndOfStreamException.
                var listSize = o.ReadInt32();
                val = new System.Collections.Generic.List<Metadata.LightRenderMetadata>(listSize); 
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = LightRenderMetadataSerializer.Read(o);
                        val.Add(_item); 
                    }
                } 
            }
            return val;
        }
        static public void Write(System.IO.BinaryWriter o, System.Collections.Generic.List<Metadata.LightRenderMetadata> val_) {
            o.Write(val_ != null);
            if (val_ == null)
                return;
             {
                var listSize = val_.Count;
                // The count is written before any element so that the reader can size the list and
                // knows when to stop.
                o.Write(listSize);
                for (var i = 0; i < listSize; i++){
                     {
                        var _item = val_[i];
                        LightRenderMetadataSerializer.Write(o, _item); 
                    }
                } 
            }
        }
    }
}
