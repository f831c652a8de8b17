/*
 * Serializes SerializableTimeSpan inline as a count of whole seconds in an Int64. No serializer
 * class is generated; the read and write expressions are emitted at each use instead.
 */
namespace CALTAVIA
{
    using System;

    internal class TimeSpanGenerator : GeneratorBase
    {
        public override bool Accept(Type type) => type == typeof(SerializableTimeSpan);

        public override string TypeString(Type type) => type.Name;

        public override string TypeName(Type type) => type.Name;

        public override string ReadExpression(Type type, string value)
        {
            // Turns seconds back into ticks; the Lua reader instead multiplies by 1000, giving
            // milliseconds.
            return $"{value} = new SerializableTimeSpan(o.ReadInt64()*TimeSpan.TicksPerSecond)";
        }

        public override string LuaReadExpression(Type type, string value)
        {
            return $"{value} = BinaryUtils.ReadInt64(o)*1000";
        }

        public override string WriteExpression(Type type, string value)
        {
            // Integer division drops fractions: 90 s is 900,000,000 ticks and writes 90, while 1.5
            // s writes 1.
            return $"o.Write({value}.Ticks/TimeSpan.TicksPerSecond)";
        }

        public override string GenerateSerializerClassCode(Type type)
        {
            return null;
        }

        public override Type[] TypeNameReferencedTypes(Type type)
        {
            return new[] { type };
        }

        public override Type[] DirectlyUsedTypesExcludeSelf(Type type)
        {
            return new[] { typeof(long) };
        }
    }
}
