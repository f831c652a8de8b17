/*
 * Converts BossDungeonId records to and from a binary stream. Each record starts with a one-byte
 * presence flag, where false stands for null, followed by the fields in one fixed order: boss_id,
 * boss_name, demohero_rotation, dungeon_id, model_id, the two render-to-texture vectors and
 * texture_camera_fov. Read mirrors Write exactly, and the IConfigSerializer members forward to
 * these static methods so the type can be handled through the interface.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class BossDungeonIdSerializer : IConfigSerializer
	{
		/// <summary>
		/// Keeps the same field order as Write, but sends strings and vectors through the LuaWrite
		/// variants of their serializers.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, BossDungeonId d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.boss_id);
			StringSerializer.LuaWrite(o, d.boss_name);
			Vector3Serializer.LuaWrite(o, d.demohero_rotation);
			o.Write(d.dungeon_id);
			o.Write(d.model_id);
			Vector3Serializer.LuaWrite(o, d.rendertotexture_position);
			Vector3Serializer.LuaWrite(o, d.rendertotexture_scale);
			o.Write(d.texture_camera_fov);
		}
		public static BossDungeonId Read(BinaryReader o)
		{
			// A false flag means Write was given null, so no field bytes follow and nothing more
			// is read.
			if(!o.ReadBoolean())
				return null;
			var d = new BossDungeonId();
			d.boss_id = o.ReadInt32();
			d.boss_name = StringSerializer.Read(o);
			d.demohero_rotation = Vector3Serializer.Read(o);
			d.dungeon_id = o.ReadInt32();
			d.model_id = o.ReadInt32();
			d.rendertotexture_position = Vector3Serializer.Read(o);
			d.rendertotexture_scale = Vector3Serializer.Read(o);
			d.texture_camera_fov = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, BossDungeonId d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.boss_id);
			StringSerializer.Write(o, d.boss_name);
			Vector3Serializer.Write(o, d.demohero_rotation);
			o.Write(d.dungeon_id);
			o.Write(d.model_id);
			Vector3Serializer.Write(o, d.rendertotexture_position);
			Vector3Serializer.Write(o, d.rendertotexture_scale);
			o.Write(d.texture_camera_fov);
		}
		/// <summary>
		/// Returns null, so this serializer offers no per-field descriptions through the interface.
		/// </summary>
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
			// Casting an object that is not a BossDungeonId throws InvalidCastException; null
			// passes the cast and is written as a lone false flag.
			Write (writer, (BossDungeonId)o);
		}
	}
}
