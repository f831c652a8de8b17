/*
 * Writes the static fields of a type in the binary layout that ConfigStreamReader reads. Each
 * section named by the generated serializer is encoded into an in-memory body while a ConfigHeader
 * records its offset, size and, for dictionaries, per-key element offsets. The file then receives
 * the generator hash of Config, the header and the body, in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CALTAVIA
{
    public class ConfigStreamWriter
    {
        public void Write(Type type, String file)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            IConfigSerializer serializer = CALTAVIA.Generated.GeneratorVersion.typeSerializer[type];
            ConfigHeader header = new ConfigHeader();
            header.contents = new ConfigHeader.FieldLayout[serializer.Fields.Length];
            // A 40-byte constant section gets offset 0 and size 40. A following dictionary with
            // keys 5 and 9 of 10 bytes each gets offset 40, elemOffset {5: 40, 9: 50} and size 20.
            // Offsets are body-relative, matching the reader's bodyOffset.
            for (int index = 0; index < serializer.Fields.Length; index++)
            {
                var field = serializer.Fields[index];
                int offset = (int)writer.BaseStream.Position;

                header.contents[index] = new ConfigHeader.FieldLayout
                {
                    mode = field.mode,
                    offset = offset,
                };
                var elemSerializer = CALTAVIA.Generated.GeneratorVersion.typeSerializer[field.elemType];
                if (field.mode == ConfigFieldInfo.Mode.Const)
                {
                    elemSerializer.Write(writer, type.GetField(field.name).GetValue(null));
                }
                else
                {
                    header.contents[index].elemOffset = new Dictionary<int, int>();
                    var dict = (IObjectDictionary)type.GetField(field.name).GetValue(null);
                    var enu = dict.GetEnumerator();
                    while (enu.MoveNext())
                    {
                        // Each key is unboxed to int, and its offset is taken before the element
                        // is written.
                        header.contents[index].elemOffset.Add((int)enu.Key, (int)writer.BaseStream.Position);
                        elemSerializer.Write(writer, enu.Value);
                    }
                }

                header.contents[index].size = (int)writer.BaseStream.Position - offset;
            }

            // headerSize is measured by encoding the header into a scratch stream.
            var tempWriter = new BinaryWriter(new MemoryStream());
            CALTAVIA.Generated.GeneratorVersion.typeSerializer[typeof(ConfigHeader)].Write(tempWriter, header);
            header.headerSize = (int)tempWriter.BaseStream.Position;
            header.bodySize = (int)writer.BaseStream.Position;
            // FileMode.Create overwrites any existing file.
            using (var fw = new FileStream(file, FileMode.Create))
            using (var bw = new BinaryWriter(fw))
            {
                bw.Write(CodeGenTools.GeneratorHash(typeof(Config), CALTAVIA.Generated.GeneratorVersion.typeMd5));
                CALTAVIA.Generated.GeneratorVersion.typeSerializer[typeof(ConfigHeader)].Write(bw, header);
                // The memory buffer can be longer than the data, so only the bytes up to the
                // stream position are copied.
                bw.Write(ms.GetBuffer(), 0, (int)ms.Position);
            }
        }
    }
}
