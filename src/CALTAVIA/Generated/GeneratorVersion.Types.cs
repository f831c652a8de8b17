/*
 * Reflects over this assembly once, at type initialization, and fills typeSerializer with one
 * instance per qualifying serializer. Each entry is keyed by the type its Read returns, and
 * typeMd5 receives that type's layout hash under the same key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace CALTAVIA.Generated {
    public partial class GeneratorVersion {
        /// <summary>
        /// Registers each generated serializer under the type its Read returns (Config under
        /// StaticConfigSerializer), and gives each type the md5 of its serialized layout, so a
        /// binary written for another layout is refused.
        /// </summary>
        static GeneratorVersion() {
            foreach (var type in typeof(GeneratorVersion).Assembly.GetTypes()) {
                // Only concrete types with a public parameterless constructor pass, because
                // Activator.CreateInstance below needs one.
                if (type.Namespace != "CALTAVIA.Generated" || type.IsAbstract || !typeof(IConfigSerializer).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                // Passing the parameter types selects the single-BinaryReader overload and skips
                // serializers whose Read takes anything else.
                var read = type.GetMethod("Read", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(BinaryReader) }, null);
                if (read == null)
                    continue;
                // Example: ArrayConfFactionCabinSerializer.Read returns ConfFactionCabin[], so its
                // instance is stored under that array type.
                var target = read.ReturnType == typeof(void) ? typeof(Config) : read.ReturnType;
                // Indexer assignment overwrites, so if two serializers return the same type, the
                // one enumerated last wins.
                typeSerializer[target] = (IConfigSerializer)Activator.CreateInstance(type);
                typeMd5[target] = LayoutMd5(target);
            }
        }

        private static string LayoutMd5(Type type) {
            // Example input: "Ns.T;a:System.Int32;b:System.String". Adding, renaming or retyping a
            // field changes the string and so the hash.
            var sb = new StringBuilder(type.FullName);
            if (type == typeof(Config)) {
                foreach (var f in StaticConfigSerializer.fields)
                    sb.Append(';').Append(f.name).Append(':').Append(f.elemType.FullName);
            } else {
                // An array type has no public instance fields here, so its hashed string is only
                // its full type name.
                foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                    sb.Append(';').Append(f.Name).Append(':').Append(f.FieldType.FullName);
            }
            using (var md5 = MD5.Create()) {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
                // The sixteen hash bytes become 32 lowercase hex characters.
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }
    }
}
