/*
 * Why a stage failed: TimeOut 0 or NormalFail 1.
 */
namespace Client.Stages
{
	public enum FailType
	{
		TimeOut,
		NormalFail
	}
}
