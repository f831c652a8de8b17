using System;
using System.IO;
using System.Linq;

namespace Unique {
    // .gfxaction binary file writer
    //
    // .gfxaction file structure:
    //
    // Header
    // {
    //		a. Int32 model count
    //		b. Item[]
    //		{
    //			a. String model
    //			b. Int32 offset
    //			c. Int32 length
    //		}
    // }
    // Datas
    // {
    //		DataMap[]
    //		{
    //			a. Int32 ActionMap element count
    //			b. ActionMap
    //			{
    //				Pair<String, String>
    //				{
    //					a. String f
    //					b. String s
    //				} * ActionMap element count
    //			}
    //			c. Int32 DataMap element count
    //			d. DataMap
    //			{
    //				ActionData
    //				{
    //					a. String Name
    //					b. String ActionName
    //					c. Single ActionSpeed
    //					d. Single EffectiveTime
    //					e. Boolean NotInterruptable
    //					f. Boolean Loop
    //					g. Int32 HideModelKeyFrames element count
    //					h. HideModelKeyFrame[]
    //					{
    //						a. Single StartTime
    //						b. Single EndTime
    //					} * HideModelKeyFrames element count
	//					i. Int32 FootStepSFXKeyFrames element count
	//					j. Single[] FootStepSFXKeyFrames
    //					k. Int32 GFXKeyFrames element count
    //					l. GFXKeyFrame[]
    //					{
    //						a. String GFXPath
    //						b. String GFXAttachBone
    //						c. Single StartTime
    //						d. Single EffectiveTime
    //						e. Single DisapperTime
    //						f. Vector3 Position
    //						{
    //							a. Single x
    //							b. Single y
    //							c. Single z
    //						}
    //						g. Quaternion Rotation
    //						{
    //							a. Single x
    //							b. Single y
    //							c. Single z
    //							d. Single w
    //						}
    //						h. Single Scale
    //					} * GFXKeyFrames element count
    //					m. Int32 SFXKeyFrames element count
    //					n. SFXKeyFrame[]
    //					{
    //						a. String EventName
    //						b. Single StartTime
    //					} * SFXKeyFrames element count
	//					o. GFXShaderData ShaderData 
	//					{
	//                      a. Boolean isUseShaderFX
	//                      b. Boolean isInitShader
	//                      c. ShaderData ShaderInitData
	//                      d. Boolean isShaderAnimation
	//                      e. Int32 ShaderAnimationData length
	//                      f. ShaderAnimationData ShaderAnimationDatas
	//				        {
	//							a. ShaderData start
	//				            b. ShaderData end
	//				            c. Single escape
	//				            d. Single delay
	//				        } * ShaderAnimationData length
    //		            }
	//                  p. ShaderData
	//                  {
	//                      a. Boolean isNewShader
	//                      b. String shaderFile
	//                      c. Int32 ShaderParams length
	//                      d. ShaderParam ShaderParams
	//                      {
	//                          a. String key
	//                          b. Int32 type
	//                          c. String tex
	//                          d. Single single
	//                          e. Color color
	//                          f. Vector3 vec
	//                      } * ShaderParams length
	//                  }
    //				} * DataMap element count
    //			}
    //		} * model count
    // }
    public static class GFXActionBinaryWriter {
        /// <summary>
        /// Writes the whole database as one .gfxaction stream. Models are sorted by name so the
        /// same database always produces the same byte layout. The writer is disposed at the end,
        /// which also closes the caller's stream.
        /// </summary>
        public static void ExportGFXActionDatabase(Stream stream, GFXActionDatabase database) {
            string[] models = database.GetModels().ToArray();
            Array.Sort(models);

            // The header is written twice. The first pass uses zero offsets and lengths only to
            // reserve its size. The second pass, after seeking to 0, fills in the real values. A
            // string-prefixed header is the same size both times because only the Int32 fields
            // change.
            GFXActionBinaryHeader header = new GFXActionBinaryHeader();
            header.items = new GFXActionBinaryHeader.Item[models.Length];

            for (int i = 0; i < models.Length; i++) {
				header.items[i] = new GFXActionBinaryHeader.Item {
                    model = models[i],
                    offset = 0,
                    length = 0
                };
            }

            using (BinaryWriter writer = new BinaryWriter(stream)) {
                // Offsets count from the start of the stream and include the header. With a
                // 40-byte header and maps of 100 and 60 bytes, the offsets are 40 and 140.
                int offset = 0;
                offset += ExportHeader(writer, header);
                
                for (int i = 0; i < models.Length; i++) {
                    // The data map is written before its offset is recorded, so the offset has to
                    // come from the running total and not from the stream position afterwards.
                    int length = ExportGFXActionDataMap(writer, database.Get(models[i]));
                    header.items[i].offset = offset;
                    header.items[i].length = length;
                    offset += length;
                }

                // Rewriting the header needs a seekable stream. A forward-only stream cannot be
                // used here.
                writer.Seek(0, SeekOrigin.Begin);
                ExportHeader(writer, header);
            }
        }

        /// <summary>
        /// Returns the number of bytes written so the caller can advance the running offset. Each
        /// model name uses BinaryWriter's length-prefixed string encoding.
        /// </summary>
        private static int ExportHeader(BinaryWriter writer, GFXActionBinaryHeader header) {
            long basePos = writer.BaseStream.Position;
            
			writer.Write(header.items.Length);

			foreach (GFXActionBinaryHeader.Item item in header.items) {
				writer.Write(item.model);
				writer.Write(item.offset);
				writer.Write(item.length);
			}
            return (int) (writer.BaseStream.Position - basePos);
        }

        /// <summary>
        /// Returns the byte length of one model's block. Entries are written in dictionary
        /// enumeration order, so a reader must not depend on any key order. The DataMap keys
        /// themselves are not written, only each GFXActionData.
        /// </summary>
        private static int ExportGFXActionDataMap(BinaryWriter writer, GFXActionDataMap dataMap) {
            long basePos = writer.BaseStream.Position;

			writer.Write(dataMap.ActionMap.Count);

			foreach (var pair in dataMap.ActionMap) {
				writer.Write(pair.Key);
				writer.Write(pair.Value);
			}

			writer.Write(dataMap.DataMap.Count);

			foreach (var pair in dataMap.DataMap) {
				// The dictionary key is dropped. Readers are expected to rebuild the key from the
				// stored data.
				ExportGFXActionData(writer, pair.Value);    
			}

            return (int) (writer.BaseStream.Position - basePos);
        }

        /// <summary>
        /// The field order here must match the reader exactly, because the format has no tags or
        /// versioning.
        /// </summary>
        private static void ExportGFXActionData(BinaryWriter writer, GFXActionData data) {
			writer.Write(data.Name);
            writer.Write(data.ActionName);
            writer.Write(data.ActionSpeed);
            writer.Write(data.EffectiveTime);
            writer.Write(data.NotInterruptable);
            writer.Write(data.Loop);

            // Sorting here changes the caller's in-memory lists, not just the file. After an
            // export, the editor sees its keyframes in sorted order.
            data.SortKeyFrames();

            // A null hide list is written as count 0, so a null list and an empty list cannot be
            // told apart after reading.
            if (data.HideModelKeyFrames == null) {
                writer.Write(0);
            } else {
                writer.Write(data.HideModelKeyFrames.Count);
                foreach (HideModelKeyFrame hideModelKeyFrame in data.HideModelKeyFrames) {
                    ExportHideModelKeyFrame(writer, hideModelKeyFrame);
                }
            }

			if (data.FootStepSFXKeyFrames == null) {
				writer.Write(0);
			} else {
				writer.Write(data.FootStepSFXKeyFrames.Count);
				foreach (float footStepSFXKeyFrame in data.FootStepSFXKeyFrames) {
                    writer.Write(footStepSFXKeyFrame);
				}
			}

			// GFXKeyFrames, SFXKeyFrames and ShaderData are assumed to be non-null. Unlike the two
			// optional lists above, they get no null handling.
			writer.Write(data.GFXKeyFrames.Count);
            
            foreach (GFXKeyFrame gfxKeyFrame in data.GFXKeyFrames) {
                ExportGFXKeyFrame(writer, gfxKeyFrame);
            }

			writer.Write(data.SFXKeyFrames.Count);

			foreach (SFXKeyFrame sfxKeyFrame in data.SFXKeyFrames) {
				ExportSFXKeyFrame(writer, sfxKeyFrame);
			}

			ExportGFXShaderData(writer, data.ShaderData);
		}

		private static void ExportHideModelKeyFrame(BinaryWriter writer, HideModelKeyFrame frame) {
			writer.Write(frame.StartTime);
			writer.Write(frame.EndTime);
		}

		private static void ExportGFXKeyFrame(BinaryWriter writer, GFXKeyFrame frame) {
			writer.Write(frame.GFXPath);
            writer.Write(frame.GFXAttachBone);
            writer.Write(frame.StartTime);
            writer.Write(frame.EffectiveTime);
            writer.Write(frame.DisapperTime);
            writer.Write(frame.Position.x);
            writer.Write(frame.Position.y);
            writer.Write(frame.Position.z);
            writer.Write(frame.Rotation.x);
            writer.Write(frame.Rotation.y);
            writer.Write(frame.Rotation.z);
            writer.Write(frame.Rotation.w);
            writer.Write(frame.Scale);
		}

		private static void ExportSFXKeyFrame(BinaryWriter writer, SFXKeyFrame frame) {
			writer.Write(frame.EventName);
            writer.Write(frame.StartTime);
		}

		private static void ExportGFXShaderData(BinaryWriter writer, GFXShaderData shaderData) {
			// Shader init data and the animation list are always written, even when the flags are
			// false, so the layout stays fixed-size per flag.
			writer.Write(shaderData.isUseShaderFX);
			writer.Write(shaderData.isInitShader);
			ExportShaderData(writer, shaderData.shaderInitData);
			writer.Write(shaderData.isShaderAnimation);
            ExportShaderAnimationData(writer, shaderData.shaderFXs);
		}

		private static void ExportShaderAnimationData(BinaryWriter writer, System.Collections.Generic.List<GFXShaderData.ShaderFX> shaderFXs) {
			writer.Write(shaderFXs.Count);

			for (int i = 0; i < shaderFXs.Count; i++) {
				ExportShaderData(writer, shaderFXs[i].start);
				ExportShaderData(writer, shaderFXs[i].end);
				writer.Write(shaderFXs[i].escape);
				writer.Write(shaderFXs[i].delay);
			}
		}

		/// <summary>
		/// Every param writes all value slots (tex, single, color, vec) whatever its type, so the
		/// reader can use one fixed field sequence. BinaryWriter cannot write a null string, so tex
		/// needs a value even for non-texture params.
		/// </summary>
		private static void ExportShaderData(BinaryWriter writer, GFXShaderData.ShaderData shaderData) {
			writer.Write(shaderData.isNewShader);
			writer.Write(shaderData.shaderFile);
			writer.Write(shaderData.shaderParams.Count);

			for (int i = 0; i < shaderData.shaderParams.Count; i++) {
				writer.Write(shaderData.shaderParams[i].key);
				// The enum is stored as its Int32 value. Renumbering ShaderValueType would break
				// files that already exist.
				writer.Write((int)shaderData.shaderParams[i].type);
				writer.Write(shaderData.shaderParams[i].tex);
				writer.Write(shaderData.shaderParams[i].single);
				writer.Write(shaderData.shaderParams[i].color.r);
				writer.Write(shaderData.shaderParams[i].color.g);
				writer.Write(shaderData.shaderParams[i].color.b);
				writer.Write(shaderData.shaderParams[i].color.a);
				writer.Write(shaderData.shaderParams[i].vec.x);
				writer.Write(shaderData.shaderParams[i].vec.y);
				writer.Write(shaderData.shaderParams[i].vec.z);
			}
		}
    }
}
