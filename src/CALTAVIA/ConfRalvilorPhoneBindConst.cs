using System;
using System.Collections.Generic;

namespace CALTAVIA {
	/// <summary>
	/// The phone binding page: its url and the awards for binding.
	/// </summary>
	[Serializable]
	public class ConfRalvilorPhoneBindConst {
		public List<ConfBonus> awards;
		public string url;
	}
}
