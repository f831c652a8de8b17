/*
 * Lists the animation ids to preload for the stage with this id.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CALTAVIA
{
	[Serializable, XmlType("stagepreloaditem")]
	public class ConfStagePreloadItem
	{
		public int    id;
		public List<int>  anims;
	}
}
