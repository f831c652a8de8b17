/*
 * Turns server return codes, FFResult values and reject reasons into localized text. It also keeps
 * a set of return codes whose errors should show no floating message, and that set is rebuilt from
 * client config on each load.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public static class ErrorMan
	{
		private const int FORMAL_ERROR = 10000;
		private static readonly HashSet<int> errorInfoRetcodesWithoutFloatMessage = new HashSet<int>();

		public static void OnConfigLoaded(bool isFirstLoad)
		{
			// The set is cleared first so a reload drops codes removed from config; a null config
			// array leaves it empty, which enables floating messages for every code.
			errorInfoRetcodesWithoutFloatMessage.Clear();
			if (Config.clientconst.errorInfoRetcodesWithoutFloatMessage == null) return;
			for (int i = 0; i < Config.clientconst.errorInfoRetcodesWithoutFloatMessage.Length; ++i)
			{
				errorInfoRetcodesWithoutFloatMessage.Add(Config.clientconst.errorInfoRetcodesWithoutFloatMessage[i]);
			}
		}

		/// <summary>
		/// 检查该错误码是否启用错误码飘字.
		/// </summary>
		/// <param name="retcode">错误码</param>
		/// <returns>是否启用</returns>
		public static bool IsEnabledFloatingMessage(int retcode)
		{
			return !errorInfoRetcodesWithoutFloatMessage.Contains(retcode);
		}

		public static string FormatResult(FFResult result)
		{
			return Locale.L("result.error." + (int)result);
		}

		public static string Format(int retcode, string msg)
		{
			string key = "retcode." + retcode;
			// Uses the code's own locale key when present, else the generic text with the code as
			// its argument. Codes below 10000 also get a non-empty server message appended, e.g.
			// retcode 500 with msg "x" yields the text, a newline, then "x".
			string str = Locale.Has(key) ? Locale.L(key) : Locale.L("retcode.normal", retcode);
			if (IsRetCodeInternalError(retcode) && !string.IsNullOrEmpty(msg))
				str = str + "\n" + msg;
			return str;
		}

		public static string FormatRejectReason(RejectReason reason)
		{
			if (reason.reason == FFResult.RejectByRetcode)
				return Format(reason.retcode, string.Empty);

			return FormatResult(reason.reason);
		}

		public static string FormatLoginRejectReasion(RejectReason reason)
		{
			string str = FormatRejectReason(reason);
			// On mobile the server message becomes the second argument, except for return code 19;
			// on other platforms it is empty.
			string arg2 = (!PlatformInfo.IsMobile || reason.retcode == 19) ? string.Empty : reason.servermsg;
			return Locale.L("boot.net.login.reject", str, arg2);
		}

		/// <summary>
		/// 确认错误码是否是脚本内部错误码, 小于 FORMAL_ERROR(10000). 公共错误码大往往大于等于该值.
		/// </summary>
		/// <param name="retcode"></param>
		/// <returns></returns>
		public static bool IsRetCodeInternalError(int retcode)
		{
			return retcode < FORMAL_ERROR;
		}

		public static void LogErrorInfo(ErrorInfo error)
		{
			string format = ErrorMan.Format(error.retcode, error.msg);
			LogMan.Info("Receive ErrorInfo! retcode:{0}, msg:{1}", error.retcode, format);
		}
	}
}
