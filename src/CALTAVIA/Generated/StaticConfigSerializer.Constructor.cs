using UnityEngine;

namespace CALTAVIA.Generated
{
    public partial class StaticConfigSerializer : IConfigSerializer
    {
        /// <summary>
        /// Kept empty between the marker lines; the generator rewrites only that span.
        /// </summary>
        public StaticConfigSerializer()
        {
            // Begin Mark -- You should not remove or edit this line, because we need it to generate some config items to this file
            // End Mark
        }
    }
}
