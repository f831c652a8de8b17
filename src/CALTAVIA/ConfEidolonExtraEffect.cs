/*
 * Names an effect bundle and the bone name it goes with.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	[Serializable]
	public class ConfEidolonExtraEffect
    {
        [Bundle]
		public string effect_bundle_name;
		public string bone_name;
    }
}
