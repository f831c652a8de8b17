/*
 * Serializes ConfCaptainGradeLevelUpAttribute.CaptainAttribute, whose only stored field is an
 * array of attribute-set packs. The array is preceded by the usual presence flag.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer  :  IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCaptainGradeLevelUpAttribute.CaptainAttribute)o);
		}		public static ConfCaptainGradeLevelUpAttribute.CaptainAttribute Read(BinaryReader o)
		{
			// A present record writes a true flag even when attrs is null or empty; how the array
			// marks those cases is left to ArrayConfCommonAttrSetPackSerializer.
			if (!o.ReadBoolean()) return null; ConfCaptainGradeLevelUpAttribute.CaptainAttribute a = new ConfCaptainGradeLevelUpAttribute.CaptainAttribute();
			a.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainGradeLevelUpAttribute.CaptainAttribute d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
		}
	}
}
