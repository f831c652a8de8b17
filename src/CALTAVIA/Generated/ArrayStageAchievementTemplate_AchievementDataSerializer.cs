/*
 * Converts Metadata.StageAchievementTemplate.AchievementData arrays to and from binary as a
 * presence flag, an Int32 count and each element through
 * StageAchievementTemplate_AchievementDataSerializer. Read expects exactly the sequence that Write
 * produces.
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
	public class ArrayStageAchievementTemplate_AchievementDataSerializer : IConfigSerializer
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
			// The cast throws InvalidCastException for a non-matching object, while null is
			// written as one false byte.
			Write(writer, (Metadata.StageAchievementTemplate.AchievementData[])o);
		}



		public static Metadata.StageAchievementTemplate.AchievementData[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			Metadata.StageAchievementTemplate.AchievementData[] a = null;

			// A stream that ends before the count or an element makes BinaryReader throw
			// EndOfStreamException.
			int __array_length = o.ReadInt32();
			a = new Metadata.StageAchievementTemplate.AchievementData[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = StageAchievementTemplate_AchievementDataSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.StageAchievementTemplate.AchievementData[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				StageAchievementTemplate_AchievementDataSerializer.Write(o, d[i]);
			}
		}
	}
}
