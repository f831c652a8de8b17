/*
 * Loads effect action data from binary files. ImportGFXActionDatabase reads a header of named
 * entries with offsets and lengths, then passes it, with the open reader, to
 * GFXActionDatabase.Set. ImportGFXActionDataMap reads one entry: a command-to-name map, then
 * action records, each holding hide, footstep, effect and sound keyframes followed by shader
 * settings. Fields are read in a fixed order with no tags, so this order must match the writer
 * exactly; one misread field shifts every value after it.
 */
using CALTAVIA;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Unique
{
    // 二进制数据结构
    public class GFXActionBinaryHeader
    {
        /// <summary>
        /// One header entry, read as a string followed by two Int32 values in that order.
        /// </summary>
        public class Item
        {
            public string model;  // Binaryfile名字，对应资源的文件名
            public int offset;    // 资源地址相对于当前结构的偏移值
            public int length;    // 二进制文件数据的长度
        }

        public Item[] items;
    }

    public static class GFXActionBinaryReader
    {
        public static GFXActionDatabase ImportGFXActionDatabase(string file)
        {
            GFXActionDatabase db = new GFXActionDatabase();

            string fullPath = Singleton<PriorityPathMan>.Instance.ExternalPathFirst(file);
            if (FileUtils.FileExists(fullPath))
            {
                // The reader is not closed here; it is passed with the header to db.Set.
                BinaryReader reader = new BinaryReader(FileUtils.OpenRead(fullPath));
                GFXActionBinaryHeader header = ImportGFXActionBinaryHeader(reader);
                db.Set(header, reader);
            }
            else
            {
                // On a missing file nothing is read, and the database is returned without Set
                // having been called.
                LogMan.Crash("找不到文件 '{0}'", fullPath);
            }

            return db;
        }

        private static GFXActionBinaryHeader ImportGFXActionBinaryHeader(BinaryReader reader)
        {
            GFXActionBinaryHeader header = new GFXActionBinaryHeader();

            // Layout: an Int32 count, then for each item a length-prefixed string, an Int32 offset
            // and an Int32 length. A negative count makes the array allocation throw.
            int count = reader.ReadInt32();
            header.items = new GFXActionBinaryHeader.Item[count];
            for (int i = 0; i < header.items.Length; ++i)
            {
                string model = reader.ReadString();
                int offset = reader.ReadInt32();
                int length = reader.ReadInt32();

                header.items[i] = new GFXActionBinaryHeader.Item()
                {
                    model = model,
                    offset = offset,
                    length = length
                };
            }

            return header;
        }

        public static GFXActionDataMap ImportGFXActionDataMap(BinaryReader reader)
        {
            GFXActionDataMap map = new GFXActionDataMap();

            // Two sections come in turn: first count string pairs for the action map, then count
            // action records, each keyed by its Name.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                string command = reader.ReadString();
                string name = reader.ReadString();
                map.ActionMap.Add(command, name);
            }

            count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                GFXActionData data = ImportGFXActionData(reader);
                map.DataMap.Add(data.Name, data);
            }

            return map;
        }

        private static GFXActionData ImportGFXActionData(BinaryReader reader)
        {
            GFXActionData data = new GFXActionData();

            data.Name = reader.ReadString();
            data.ActionName = reader.ReadString();
            data.ActionSpeed = reader.ReadSingle();
            data.EffectiveTime = reader.ReadSingle();
            data.NotInterruptable = reader.ReadBoolean();
            data.Loop = reader.ReadBoolean();

            // The hide and footstep lists are created only for a positive count; otherwise the
            // data object's lists are left untouched. GFXAction checks the hide list for null.
            int hideModelKeyFrameCount = reader.ReadInt32();
            if (hideModelKeyFrameCount > 0)
            {
                data.HideModelKeyFrames = new List<HideModelKeyFrame>();
                for (int i = 0; i < hideModelKeyFrameCount; ++i)
                {
                    data.HideModelKeyFrames.Add(ImportHideModelKeyFrame(reader));
                }
            }
            
            int footStepSFXKeyFrameCount = reader.ReadInt32();
            if (footStepSFXKeyFrameCount > 0)
            {
                data.FootStepSFXKeyFrames = new List<float>();

                for (int i = 0; i < footStepSFXKeyFrameCount; ++i)
                {
                    data.FootStepSFXKeyFrames.Add(reader.ReadSingle());
                }
            }
            
            // Effect and sound keyframes go into lists the data object already holds, and their
            // counts are always read, even when zero.
            int GFXKeyFrameCount = reader.ReadInt32();
            for (int i = 0; i < GFXKeyFrameCount; ++i)
            {
                data.GFXKeyFrames.Add(ImportGFXKeyFrame(reader));
            }

            int SFXKeyFrameCount = reader.ReadInt32();
            for (int i = 0; i < SFXKeyFrameCount; ++i)
            {
                data.SFXKeyFrames.Add(ImportSFXKeyFrame(reader));
            }

            data.ShaderData = ImportGFXShaderData(reader);

            return data;
        }

        private static HideModelKeyFrame ImportHideModelKeyFrame(BinaryReader reader)
        {
            HideModelKeyFrame keyFrame = new HideModelKeyFrame();
            keyFrame.StartTime = reader.ReadSingle();
            keyFrame.EndTime = reader.ReadSingle();
            return keyFrame;
        }

        private static GFXKeyFrame ImportGFXKeyFrame(BinaryReader reader)
        {
            GFXKeyFrame keyFrame = new GFXKeyFrame();

            keyFrame.GFXPath = reader.ReadString();
            keyFrame.GFXAttachBone = reader.ReadString();
            keyFrame.StartTime = reader.ReadSingle();
            // After the two strings, each effect keyframe is eleven Single values (44 bytes):
            // three times, position x y z, rotation x y z w in Quaternion constructor order, and
            // one uniform scale.
            keyFrame.EffectiveTime = reader.ReadSingle();
            keyFrame.DisapperTime = reader.ReadSingle();
            keyFrame.Position = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            keyFrame.Rotation = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            keyFrame.Scale = reader.ReadSingle();

            return keyFrame;
        }

        private static SFXKeyFrame ImportSFXKeyFrame(BinaryReader reader)
        {
            SFXKeyFrame keyFrame = new SFXKeyFrame();

            keyFrame.EventName = reader.ReadString();
            // A sound keyframe holds only an event name and a start time.
            keyFrame.StartTime = reader.ReadSingle();
            return keyFrame;
        }

        //  shader动画二进制数据结构
        private static GFXShaderData ImportGFXShaderData(BinaryReader reader)
        {
            GFXShaderData data = new GFXShaderData();
            data.isUseShaderFX = reader.ReadBoolean();
            data.isInitShader = reader.ReadBoolean();
            // The initial shader data is always present in the stream, even when isInitShader is
            // false, so it is always read.
            data.shaderInitData = ImportShaderData(reader);
            data.isShaderAnimation = reader.ReadBoolean();
            data.shaderFXs = ImportShaderAnimationData(reader);

            return data;
        }

        private static List<GFXShaderData.ShaderFX> ImportShaderAnimationData(BinaryReader reader)
        {
            List<GFXShaderData.ShaderFX> shaderFXs = new List<GFXShaderData.ShaderFX>();
            int count = reader.ReadInt32();
            for(int i=0;i<count;i++)
            {
                GFXShaderData.ShaderFX shader = new GFXShaderData.ShaderFX();
                // Each animated shader FX is stored as start data, end data, then two Single
                // values for escape and delay.
                shader.start = ImportShaderData(reader);
                shader.end = ImportShaderData(reader);
                shader.escape = reader.ReadSingle();
                shader.delay = reader.ReadSingle();
                shaderFXs.Add(shader);
            }

            return shaderFXs;
        }

        private static GFXShaderData.ShaderData ImportShaderData(BinaryReader reader)
        {
            GFXShaderData.ShaderData data = new GFXShaderData.ShaderData();
            data.isNewShader = reader.ReadBoolean();
            data.shaderFile = reader.ReadString();
            int paramNumber = reader.ReadInt32();
            for(int j=0;j<paramNumber;j++)
            {
                GFXShaderData.ShaderParam param = new GFXShaderData.ShaderParam();
                // Every parameter stores all value slots whatever its type: a key string, an Int32
                // type, a texture string, then eight Single values for the single, color and
                // vector, 36 bytes besides the strings.
                param.key = reader.ReadString();
                param.type = (GFXShaderData.ShaderValueType)reader.ReadInt32();
                param.tex = reader.ReadString();
                param.single = reader.ReadSingle();
                param.color.r = reader.ReadSingle();
                param.color.g = reader.ReadSingle();
                param.color.b = reader.ReadSingle();
                param.color.a = reader.ReadSingle();
                param.vec.x = reader.ReadSingle();
                param.vec.y = reader.ReadSingle();
                param.vec.z = reader.ReadSingle();
                data.shaderParams.Add(param);
            }

            return data;
        }

    }
}
