/*
 * Compares FactionDonationLevel values with == and hashes each by its int cast, for collections
 * that take an explicit comparer.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
internal class FactionDonationLevelEqualityComparer : Singleton<FactionDonationLevelEqualityComparer>,IEqualityComparer<FactionDonationLevel>
{
	public bool Equals(FactionDonationLevel x, FactionDonationLevel y)
	{
		return x == y;
	}
	
	public int GetHashCode(FactionDonationLevel obj)
	{
		return (int)obj;
	}
}
}
