/*
 * Compares ModuleName values with == and hashes each by its value cast to int.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
internal class ModuleNameEqualityComparer : Singleton<ModuleNameEqualityComparer>,IEqualityComparer<ModuleName>
{
	public bool Equals(ModuleName x, ModuleName y)
	{
		return x == y;
	}
	
	public int GetHashCode(ModuleName obj)
	{
		return (int)obj;
	}
}
}
