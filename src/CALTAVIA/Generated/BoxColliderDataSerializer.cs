/*
 * Stores a Metadata.BoxColliderData as a presence flag followed by its center and size vectors,
 * both handled by FFVector3Serializer. Read expects exactly the order Write produces, and the
 * IConfigSerializer members forward to these static methods.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class BoxColliderDataSerializer : IConfigSerializer
	{
		public static Metadata.BoxColliderData Read(BinaryReader o)
		{
			// Returns null without reading further when the flag byte is zero.
			if(!o.ReadBoolean())
				return null;
			var d = new Metadata.BoxColliderData();
			d.center = FFVector3Serializer.Read(o);
			d.size = FFVector3Serializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, Metadata.BoxColliderData d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			FFVector3Serializer.Write(o, d.center);
			FFVector3Serializer.Write(o, d.size);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (Metadata.BoxColliderData)o);
		}
	}
}
