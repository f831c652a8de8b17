/*
 * Exception carrying an FFResult and format arguments, whose message comes from the locale entry
 * for that result when one exists.
 */
using System;

namespace CALTAVIA
{
	public class FFException : Exception
	{
		public FFResult result;
		public object[] args;
		
		public FFException(FFResult result, params object[] args)
		{
			this.result = result;
			this.args = args;
		}
		
		public override string Message
		{
			get 
			{
				string key = LocaleKey;
				if (Locale.ContainsKey(key))
				{
					if (args != null)
						return Locale.L(key, args);
					
					return Locale.L(key);
				}
				else
				{
					// Without a locale entry, the message falls back to the result's enum name
					// plus the arguments as formatted by StringUtil.
					if (args != null)
						return string.Format("FF Exception {0} {1}", result, StringUtil.FormatForDesigner(args));
					else
						return string.Format("FF Exception {0}", result); 
				}
			}
		}
		
		private string LocaleKey
		{
			get
			{
				return "result.error." + (int)result;
			}
		}
	}
}
