/*
 * Handles arrays of Metadata.ShowDialogueDescriptor.RandomDialogueData for binary config as a
 * presence flag, an Int32 element count, then each element in order through
 * ShowDialogueDescriptor_RandomDialogueDataSerializer. Read and Write must stay in step, since the
 * reader trusts the count it finds.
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
	public class ArrayShowDialogueDescriptor_RandomDialogueDataSerializer : IConfigSerializer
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
			// A wrong object type throws InvalidCastException here, while null is accepted and
			// encoded as one false byte.
			Write(writer, (Metadata.ShowDialogueDescriptor.RandomDialogueData[])o);
		}



		public static Metadata.ShowDialogueDescriptor.RandomDialogueData[] Read(BinaryReader o)
		{			
			// Returning null on a false flag keeps null and empty arrays distinct across a round
			// trip.
			if (!o.ReadBoolean()) return null;

			Metadata.ShowDialogueDescriptor.RandomDialogueData[] a = null;

			int __array_length = o.ReadInt32();
			a = new Metadata.ShowDialogueDescriptor.RandomDialogueData[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = ShowDialogueDescriptor_RandomDialogueDataSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.ShowDialogueDescriptor.RandomDialogueData[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				ShowDialogueDescriptor_RandomDialogueDataSerializer.Write(o, d[i]);
			}
		}
	}
}
