/*
 * Supplies inline expressions that containing serializers embed for enum fields. HasSerializer
 * returning false and the null class code keep a serializer class from being emitted for the enum
 * itself.
 */
using System;

namespace CALTAVIA
{
	/// <summary>
	/// Enums: stored in place as their Int32 value, so they have no serializer of their own.
	/// </summary>
	internal class EnumGenerator : GeneratorBase
	{
		public override bool Accept(Type type)
		{
			return type.IsEnum;
		}

		public override string TypeString(Type type)
		{
			return GetFullNestTypeString(type);
		}

		public override string TypeName(Type type)
		{
			return TypeUtil.GetTypeNameWithNest(type);
		}

		public override bool HasSerializer(Type type)
		{
			return false;
		}

		public override string GenerateSerializerClassCode(Type type)
		{
			return null;
		}

		public override string ReadExpression(Type type, string value)
		{
			// Example: for a field f of enum type E this gives f = (E)o.ReadInt32(), with E
			// spelled together with its enclosing types.
			return string.Format("{0} = ({1})o.ReadInt32()", value, TypeName(type));
		}

		public override string WriteExpression(Type type, string value)
		{
			return string.Format("o.Write((int){0})", value);
		}

		public override string LuaReadExpression(Type type, string value)
		{
			// Lua keeps the plain number, with no cast.
			return string.Format("{0} = BinaryUtils.ReadInt32(o)", value);
		}

		public override Type[] TypeNameReferencedTypes(Type type)
		{
			return new[] { type };
		}

		public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
		{
			return new Type[0];
		}
	}
}
