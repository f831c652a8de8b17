/*
 * Debug switches that are off by default, plus two integer config indices starting at 0, loaded as
 * AppConfig.debug.
 */
namespace CALTAVIA{

	public class ConfDebug
	{
		public bool showConsole = false;
		public bool debugPostEvent = false;
		public int shareWeixinConfigIndex = 0;
		public int shareSinaConfigIndex = 0;
	}
}
