/*
 * Reports whether a module name is one of the two fortune modules.
 */
namespace CALTAVIA
{
	public static class ModuleUtils
	{
		public static bool IsModuleMainFortune(ModuleName module)
		{
			return module == ModuleName.MODULE_NAME_FORTUNE ||
			       module == ModuleName.MODULE_NAME_FORTUNE_FOR_CHARGE;
		}
	}
}
