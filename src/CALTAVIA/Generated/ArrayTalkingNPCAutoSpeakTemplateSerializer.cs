/*
 * Encodes Metadata.TalkingNPCAutoSpeakTemplate arrays as a presence flag, an Int32 element count,
 * then one TalkingNPCAutoSpeakTemplateSerializer record per element in index order. Read consumes
 * the same sequence.
 */
using System.IO;
using Anim;
using Anim.Config;
using CALTAVIA;
using CALTAVIA.Generated;
using LANRAREL;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ArrayTalkingNPCAutoSpeakTemplateSerializer : IConfigSerializer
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
			// Fails with InvalidCastException when the object is another type, while null is
			// written as a single false byte.
			Write(writer, (Metadata.TalkingNPCAutoSpeakTemplate[])o);
		}



		public static Metadata.TalkingNPCAutoSpeakTemplate[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			Metadata.TalkingNPCAutoSpeakTemplate[] a = null;

			int __array_length = o.ReadInt32();
			a = new Metadata.TalkingNPCAutoSpeakTemplate[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = TalkingNPCAutoSpeakTemplateSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.TalkingNPCAutoSpeakTemplate[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			// Element order is kept, so index i on write becomes index i on read.
			for (int i = 0; i < length; i++)
			{
				TalkingNPCAutoSpeakTemplateSerializer.Write(o, d[i]);
			}
		}
	}
}
