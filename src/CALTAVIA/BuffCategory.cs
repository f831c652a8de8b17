/*
 * Buff kinds as flag bits; Normal | DeBuff gives 3, matching either.
 */
using System;

namespace CALTAVIA
{
	[FlagsAttribute]
	public enum BuffCategory
	{
		NONE = 0,
		Normal = 1,
		DeBuff = 2,
		Other = 4,
	}

}
