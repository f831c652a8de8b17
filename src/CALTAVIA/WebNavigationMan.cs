namespace CALTAVIA
{
	/// <summary>
	/// The web navigation module: it is only unlocked and visible on a client whose version is at
	/// least webnavigatorconst.min_client_version.
	/// </summary>
	public class WebNavigationMan : Bean<WebNavigationMan>
	{
		/// <summary>
		/// True when the running client is not older than the configured minimum; with no config or
		/// no minimum every client counts.
		/// </summary>
		public bool IsClientVersionValidate()
		{
			var conf = Config.webnavigatorconst;
			if (conf == null || string.IsNullOrEmpty(conf.min_client_version))
				return true;
			return AppVersion.VersionCompare(PlatformInfo.clientVersion, conf.min_client_version) >= 0;
		}
	}
}
