/*
 * Per-model container: ActionMap string pairs, then the action records in DataMap, written in that
 * order.
 */
using System.Collections.Generic;

namespace Unique {
	// GFXAction binary's data.
	public class GFXActionDataMap {
		public readonly Dictionary<string, string> ActionMap = new Dictionary<string, string>();
		public readonly Dictionary<string, GFXActionData> DataMap = new Dictionary<string, GFXActionData>();
	}
}
