/*
 * Emits C# that writes an object-keyed dictionary as its entry count followed by each key and then
 * the value looked up by that key; all other behaviour is inherited.
 */
using System;

namespace CALTAVIA
{
    /// <summary>
    /// Generate a <see cref="ObjectDictionary{SomeClass, Value}"/>.
    /// </summary>
    class ObjectDictionaryGenerator : DictionaryGenerator
    {
        public override bool Accept(Type type)
        {
            return TypeUtil.IsSubclassOfObjectDictionary(type);
        }
        
        /// <summary>
        /// Each value is fetched again through d[elem] rather than enumerated together with its
        /// key.
        /// </summary>
        protected override string GenListWriteCode(Type type, Type keyType, Type elemType, GeneratorBase keyGen, GeneratorBase elemGen)
        {
            return string.Format(
@"			int size = d.Count;
			o.Write(size);
			foreach(var elem in d.Keys)
			{{
				{0};
				{1};
			}}" + "\n", keyGen.WriteExpression(keyType, "elem"), elemGen.WriteExpression(elemType, "d[elem]"));
        }
    }
}
