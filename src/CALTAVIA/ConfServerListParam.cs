/*
 * Holds two string fields, branch and extra, and has an empty constructor.
 */
namespace CALTAVIA
{   
	public class ConfServerListParam
    {
		public string branch;
		public string extra;

		public ConfServerListParam()
		{}
    }
}
