/*
 * Holds a role summary of twenty-four fields. It includes a list of GSimpleHero and a nested
 * WeddingState, and arena and plunder opponents embed it as their info. Scalars use typed writes
 * and reads: roletype is a byte, five ids and times are longs, two names are strings, localename
 * is a bool, and the rest are ints. The hero list is encoded as a compact count followed by each
 * hero through its own field methods. Unknown names return false in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class GSimpleRoleInfo : MarshalData
	{
		/// <summary>
		/// A single byte on the wire, read back with unmarshal_byte.
		/// </summary>
		public byte roletype = 0;
		public long roleid = (long)0;
		public string rolename = "";
		public bool localename = false;
		public int serverId = 0;
		public int level = 0;
		public long fightpower = (long)0;
		public int career = 0;
		public int hair_id = 0;
		public int haircolor = 0;
		public int face_id = 0;
		public long last_login_time = (long)0;
		public long last_logout_time = (long)0;
		/// <summary>
		/// A null list is written as count 0 and decoded as an empty list.
		/// </summary>
		public List<GSimpleHero> heros = new List<GSimpleHero>();
		public string factionName = "";
		public long factionId = (long)0;
		public int vip = 0;
		public int eidolon_id = 0;
		public int eidolon_star = 0;
		public int titleId = 0;
		public int voiceId = 0;
		public int featureId = 0;
		public int battlePetId = 0;
		/// <summary>
		/// A nested record that is encoded and printed through its own MarshalData methods.
		/// </summary>
		public WeddingState weddingState = new WeddingState();

		public GSimpleRoleInfo() {}


		public override int GetDataType()
		{
			return 27;
		}
		/// <summary>
		/// Branches must stay in step with UnmarshalField, name by name and type by type.
		/// </summary>
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "roletype")
			{
				// The byte overload of marshal, matching unmarshal_byte below.
				__os__.marshal(roletype);
				return true;
			}
			else if (fieldName == "roleid")
			{
				__os__.marshal(roleid);
				return true;
			}
			else if (fieldName == "rolename")
			{
				__os__.marshal(rolename);
				return true;
			}
			else if (fieldName == "localename")
			{
				__os__.marshal(localename);
				return true;
			}
			else if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
			else if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			else if (fieldName == "fightpower")
			{
				__os__.marshal(fightpower);
				return true;
			}
			else if (fieldName == "career")
			{
				__os__.marshal(career);
				return true;
			}
			else if (fieldName == "hair_id")
			{
				__os__.marshal(hair_id);
				return true;
			}
			else if (fieldName == "haircolor")
			{
				__os__.marshal(haircolor);
				return true;
			}
			else if (fieldName == "face_id")
			{
				__os__.marshal(face_id);
				return true;
			}
			else if (fieldName == "last_login_time")
			{
				__os__.marshal(last_login_time);
				return true;
			}
			else if (fieldName == "last_logout_time")
			{
				__os__.marshal(last_logout_time);
				return true;
			}
			else if (fieldName == "heros")
			{
				if(heros != null)
				{
					// The count precedes the elements, so the reader can size the list and know
					// when to stop.
					__os__.compact_uint32((uint)heros.Count);
					int __index__ = 0;
					while (__index__ < heros.Count)
					{
						// Each hero is written through the MarshalData overload, so GSimpleHero's
						// own field methods produce its bytes.
						__os__.marshal((MarshalData)heros[__index__]);
						__index__++;
					}
				}
				else
				{
					// Null writes the same bytes as an empty list.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "factionName")
			{
				__os__.marshal(factionName);
				return true;
			}
			else if (fieldName == "factionId")
			{
				__os__.marshal(factionId);
				return true;
			}
			else if (fieldName == "vip")
			{
				__os__.marshal(vip);
				return true;
			}
			else if (fieldName == "eidolon_id")
			{
				__os__.marshal(eidolon_id);
				return true;
			}
			else if (fieldName == "eidolon_star")
			{
				__os__.marshal(eidolon_star);
				return true;
			}
			else if (fieldName == "titleId")
			{
				__os__.marshal(titleId);
				return true;
			}
			else if (fieldName == "voiceId")
			{
				__os__.marshal(voiceId);
				return true;
			}
			else if (fieldName == "featureId")
			{
				__os__.marshal(featureId);
				return true;
			}
			else if (fieldName == "battlePetId")
			{
				__os__.marshal(battlePetId);
				return true;
			}
			else if (fieldName == "weddingState")
			{
				// The cast routes the nested wedding state through the MarshalData overload.
				__os__.marshal((MarshalData)weddingState);
				return true;
			}
			else
				return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "roletype")
			{
				roletype = __os__.unmarshal_byte();
				return true;
			}
			else if (fieldName == "roleid")
			{
				roleid = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "rolename")
			{
				rolename = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "localename")
			{
				localename = __os__.unmarshal_bool();
				return true;
			}
			else if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "fightpower")
			{
				fightpower = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "career")
			{
				career = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "hair_id")
			{
				hair_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "haircolor")
			{
				haircolor = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "face_id")
			{
				face_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "last_login_time")
			{
				last_login_time = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "last_logout_time")
			{
				last_logout_time = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "heros")
			{
				uint __size__ = __os__.uncompact_uint32();
				// The decoded count also sets the list's initial capacity before any element is
				// read.
				heros = new List<GSimpleHero>((int)__size__);
				uint __i__ = 0;
				while (__i__ < __size__)
				{
					// Each element is read into a fresh GSimpleHero. The object returned by
					// unmarshal, cast back, is what gets added.
					GSimpleHero __v__ = new GSimpleHero();
					__v__ = (GSimpleHero)__os__.unmarshal(__v__);
					heros.Add(__v__);
					__i__++;
				}
				return true;
			}
			else if (fieldName == "factionName")
			{
				factionName = __os__.unmarshal_String();
				return true;
			}
			else if (fieldName == "factionId")
			{
				factionId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "vip")
			{
				vip = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "eidolon_id")
			{
				eidolon_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "eidolon_star")
			{
				eidolon_star = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "titleId")
			{
				titleId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "voiceId")
			{
				voiceId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "featureId")
			{
				featureId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "battlePetId")
			{
				battlePetId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "weddingState")
			{
				// The current weddingState instance is passed in and replaced by the returned
				// object.
				weddingState = (WeddingState)__os__.unmarshal(weddingState);
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Fields print in declaration order. Strings and nested records go through AppendEx, and
		/// numbers and the bool are appended directly.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GSimpleRoleInfo:");
			sb.Append("{");
			sb.Append("roletype:").Append(roletype);
			sb.Append(",");
			sb.Append("roleid:").Append(roleid);
			sb.Append(",");
			ProtocolExtension.AppendEx(sb.Append("rolename:"), rolename);
			sb.Append(",");
			sb.Append("localename:").Append(localename);
			sb.Append(",");
			sb.Append("serverId:").Append(serverId);
			sb.Append(",");
			sb.Append("level:").Append(level);
			sb.Append(",");
			sb.Append("fightpower:").Append(fightpower);
			sb.Append(",");
			sb.Append("career:").Append(career);
			sb.Append(",");
			sb.Append("hair_id:").Append(hair_id);
			sb.Append(",");
			sb.Append("haircolor:").Append(haircolor);
			sb.Append(",");
			sb.Append("face_id:").Append(face_id);
			sb.Append(",");
			sb.Append("last_login_time:").Append(last_login_time);
			sb.Append(",");
			sb.Append("last_logout_time:").Append(last_logout_time);
			sb.Append(",");
			sb.Append("heros:");
			if(heros != null)
			{
				// For example, two heroes give "heros:[" then the first hero, ",", the second
				// hero, then "]". An empty list gives "heros:[]".
				sb.Append('[');
				int __index__ = 0;
				while (__index__ < heros.Count)
				{
					// The first element gets no leading comma.
					if (__index__ != 0)  sb.Append(',');
					ProtocolExtension.AppendEx(sb, (MarshalData)heros[__index__]);
					__index__++;
				}
				sb.Append("]");
			}
			else
			{
				// null prints as the literal word null, unlike the encoder, which writes count 0.
				sb.Append("null");
			}
			sb.Append(",");
			ProtocolExtension.AppendEx(sb.Append("factionName:"), factionName);
			sb.Append(",");
			sb.Append("factionId:").Append(factionId);
			sb.Append(",");
			sb.Append("vip:").Append(vip);
			sb.Append(",");
			sb.Append("eidolon_id:").Append(eidolon_id);
			sb.Append(",");
			sb.Append("eidolon_star:").Append(eidolon_star);
			sb.Append(",");
			sb.Append("titleId:").Append(titleId);
			sb.Append(",");
			sb.Append("voiceId:").Append(voiceId);
			sb.Append(",");
			sb.Append("featureId:").Append(featureId);
			sb.Append(",");
			sb.Append("battlePetId:").Append(battlePetId);
			sb.Append(",");
			ProtocolExtension.AppendEx(sb.Append("weddingState:"), (MarshalData)weddingState);
			sb.Append("}}");
			return sb;
		}
	}
}
