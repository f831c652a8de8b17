using System;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// 一些字符串常量.
	/// 策划不应修改, 请确保与程序正在使用的语言文件一致.
	/// </summary>
	public static class StringConstants
	{
		/// <summary>
		/// 等级.
		/// </summary>
		public static string Level { get { return Locale.L("ui.common.level"); } }
		/// <summary>
		/// 等级模板.
		/// </summary>
		public static string LevelTemplate { get { return Locale.L("ui.common.level.template"); } }
		/// <summary>
		/// 对话框取消按钮文本.
		/// </summary>
		public static string ButtonTextCancel { get { return Locale.L("ui.dialog.common.button.cancel"); } }
		/// <summary>
		/// 对话框确认按钮文本.
		/// </summary>
		public static string ButtonTextConfirm { get { return Locale.L("ui.dialog.common.button.confirm"); } }

		/// <summary>
		/// 获取形式为 // bb.d 等级 // 的字符串.
		/// </summary>
		/// <param name="level"></param>
		/// <returns></returns>
		public static string LevelText(int level)
		{
			// LevelTemplate must contain a {0} slot, which receives the level.
			return Format(LevelTemplate, level);
		}

		/// <summary>
		/// Similar with string.Format without allocation.
		/// </summary>
		public static string Format(string format, object arg0)
		{
			// Slots the template does not use get string.Empty. FormatSingleArg reads only Arg0.
			SetArgs(format, arg0, string.Empty, string.Empty);
			return BuildString(Singleton<Formatter>.Instance.FormatSingleArg);
		}

		/// <summary>
		/// Similar with string.Format without allocation.
		/// </summary>
		public static string Format(string format, object arg0, object arg1)
		{
			SetArgs(format, arg0, arg1, string.Empty);
			return BuildString(Singleton<Formatter>.Instance.FormatDoubleArgs);
		}

		/// <summary>
		/// Similar with string.Format without allocation.
		/// </summary>
		public static string Format(string format, object arg0, object arg1, object arg2)
		{
			SetArgs(format, arg0, arg1, arg2);
			return BuildString(Singleton<Formatter>.Instance.FormatTripleArgs);
		}

		/// <summary>
		/// Similar with string.Format without allocation.
		/// </summary>
		public static string Format(string format, params object[] args)
		{
			// Arguments are staged on the one shared Formatter, so SetArgs and the BuildString
			// that reads them must run back to back.
			SetArgs(format, args);
			return BuildString(Singleton<Formatter>.Instance.FormatMultiArgs);
		}

		/// <summary>
		/// Set arguments in the shared formatter.
		/// </summary>
		static void SetArgs(string format, object arg0, object arg1, object arg2)
		{
			Formatter instance = Singleton<Formatter>.Instance;
			instance.Format = format;
			instance.Arg0 = arg0;
			instance.Arg1 = arg1;
			instance.Arg2 = arg2;
		}

		/// <summary>
		/// Set arguments in the shared formatter.
		/// </summary>
		static void SetArgs(string format, object[] args)
		{
			Formatter instance = Singleton<Formatter>.Instance;
			instance.Format = format;
			instance.Args = args;
		}

		/// <summary>
		/// Build formatted string with a pooled StringBuilder.
		/// </summary>
		static string BuildString(Action<StringBuilder> procedure)
		{
			string result = string.Empty;
			if (procedure == null) { return result; }

			// A pooled builder may still hold text from its last use, so its length is reset
			// before appending.
			StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
			builder.Length = 0;
			// A FormatException from a bad template propagates from here. Dealloc and the
			// Formatter's ClearReferences are then skipped.
			procedure.Invoke(builder);
			// The string is copied out before Dealloc, because the builder may be handed to
			// another caller afterwards.
			result = builder.ToString();
			ObjectPool<StringBuilder>.Dealloc(builder);
			return result;
		}

		/// <summary>
		/// Holds the template and arguments between SetArgs and the format callback. Each Format
		/// method reads only the fields its overload filled.
		/// </summary>
		private class Formatter : Singleton<Formatter>
		{
			public string Format { get; set; }
			public object Arg0 { get; set; }
			public object Arg1 { get; set; }
			public object Arg2 { get; set; }
			public object[] Args { get; set; }

			public void FormatSingleArg(StringBuilder sb)
			{
				sb.AppendFormat(Format, Arg0);
				ClearReferences();
			}

			public void FormatDoubleArgs(StringBuilder sb)
			{
				sb.AppendFormat(Format, Arg0, Arg1);
				ClearReferences();
			}

			public void FormatTripleArgs(StringBuilder sb)
			{
				sb.AppendFormat(Format, Arg0, Arg1, Arg2);
				ClearReferences();
			}

			public void FormatMultiArgs(StringBuilder sb)
			{
				sb.AppendFormat(Format, Args);
				ClearReferences();
			}

			/// <summary>
			/// Avoid memory leak.
			/// </summary>
			private void ClearReferences()
			{
				// Runs after every format so the long-lived singleton does not keep the last
				// arguments reachable.
				Format = string.Empty;
				Args = null;
				Arg0 = Arg1 = Arg2 = null;
			}
		}
	}
}
