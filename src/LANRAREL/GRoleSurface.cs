/*
 * Holds six integer appearance identifiers for a role and moves them through an OctetsStream one
 * named field at a time. MarshalField writes the value whose name is passed and UnmarshalField
 * reads it back, each returning true only for the six names it knows. AppendTo renders all six
 * values as one line of text.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoleSurface : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// All six ids start at 0 and go through the stream as int on both sides, so any change of
		/// width must be made in MarshalField and UnmarshalField together.
		/// </summary>
		public int hair_id = 0;
		public int haircolor_id = 0;
		public int face_id = 0;
		public int skin_id = 0;
		public int clothes_id = 0;
		public int voice_id = 0;
		public GRoleSurface()
		{
		}

		public override int GetDataType() { return 28; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "hair_id")
			{
				__os__.marshal(hair_id);
				return true;
			}
			else if (fieldName == "haircolor_id")
			{
				__os__.marshal(haircolor_id);
				return true;
			}
			else if (fieldName == "face_id")
			{
				__os__.marshal(face_id);
				return true;
			}
			else if (fieldName == "skin_id")
			{
				__os__.marshal(skin_id);
				return true;
			}
			else if (fieldName == "clothes_id")
			{
				__os__.marshal(clothes_id);
				return true;
			}
			else if (fieldName == "voice_id")
			{
				__os__.marshal(voice_id);
				return true;
			}
			// Any other name, including one that differs only in letter case, writes nothing and
			// returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "hair_id")
			{
				hair_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "haircolor_id")
			{
				haircolor_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "face_id")
			{
				face_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "skin_id")
			{
				skin_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "clothes_id")
			{
				clothes_id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "voice_id")
			{
				voice_id = __os__.unmarshal_int();
				return true;
			}
			// Unknown names leave every field unchanged and return false.
			return false;
		}

		/// <summary>
		/// With default values this appends
		/// {GRoleSurface:{hair_id:0,haircolor_id:0,face_id:0,skin_id:0,clothes_id:0,voice_id:0}}
		/// and returns the same builder, so calls can be chained.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoleSurface:{");
			sb.Append("hair_id:").Append(hair_id);
			sb.Append(",haircolor_id:").Append(haircolor_id);
			sb.Append(",face_id:").Append(face_id);
			sb.Append(",skin_id:").Append(skin_id);
			sb.Append(",clothes_id:").Append(clothes_id);
			sb.Append(",voice_id:").Append(voice_id);
			sb.Append("}}");
			return sb;
		}
	}

}
}
