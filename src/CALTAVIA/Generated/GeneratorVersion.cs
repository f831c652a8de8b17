/*
 * Keeps two shared static tables keyed by Type: one maps each type to a string, the other to an
 * IConfigSerializer.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace CALTAVIA.Generated {
    public partial class GeneratorVersion {
        /// <summary>
        /// Readonly fixes only the field's reference, so entries can still be added or removed.
        /// </summary>
        public readonly static Dictionary<Type, string> typeMd5 = new Dictionary<Type, string>();
        public readonly static Dictionary<Type, IConfigSerializer> typeSerializer = new Dictionary<Type, IConfigSerializer>();
    }
}
