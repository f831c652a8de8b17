/*
 * Emits inline C# and Lua expressions that store a DateTime as a 64-bit integer through TimeUtil
 * conversions, so no serializer class is produced for it.
 */
using System;
using StringBuilder = System.Text.StringBuilder;

namespace CALTAVIA
{
	internal class DataTimeGenerator : GeneratorBase
	{
		public override bool Accept(Type type)
		{
			return type == typeof(DateTime);
		}

		public override string TypeString(Type type)
		{
			return type.Name;
		}

		public override string TypeName(Type type)
		{
			return type.Name;
		}

		public override string ReadExpression(Type type, string value)
		{
			return string.Format("{0} = TimeUtil.CTimeToDate(o.ReadInt64())", value);
		}

		public override string LuaReadExpression(Type type, string value)
		{
			// The Lua side gets the stored integer multiplied by 1000, not a value converted back
			// through TimeUtil.
			return string.Format("{0} = BinaryUtils.ReadInt64(o)*1000", value);
		}

		public override string WriteExpression(Type type, string value)
		{
			return string.Format("o.Write((long)TimeUtil.DateToCTime({0}))", value);
		}

		public override string GenerateSerializerClassCode(Type type)
		{
			// Returns null because the value is handled only through the inline expressions above.
			return null;
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			return new [] { type };
		}

		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			return new Type[]{ typeof(long) };
		}
	}
}
