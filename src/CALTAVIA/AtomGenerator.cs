using System;

namespace CALTAVIA
{
	/// <summary>
	/// Primitive values (int, bool, float …): read and written in place with the BinaryReader
	/// method of their type, so they have no serializer of their own.
	/// </summary>
	internal class AtomGenerator : GeneratorBase
	{
		public override bool Accept(Type type)
		{
			return type.IsPrimitive;
		}

		public override string TypeString(Type type)
		{
			return type.Name;
		}

		public override string TypeName(Type type)
		{
			return "System." + type.Name;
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
			return string.Format("{0} = o.Read{1}()", value, type.Name);
		}

		public override string WriteExpression(Type type, string value)
		{
			return string.Format("o.Write(({0}){1})", TypeName(type), value);
		}

		public override string LuaReadExpression(Type type, string value)
		{
			return string.Format("{0} = BinaryUtils.Read{1}(o)", value, type.Name);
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
