using System;

namespace LANRAREL.Common
{
	/// <summary>
	/// The protocol layer's log: goes to Spi when one is set, else to the console.
	/// </summary>
	public static class Logger
	{
		public static ILoggerSpi Spi;

		public static void Init(ILoggerSpi spi)
		{
			Spi = spi;
		}

		public static void Log(string msg, long param1, long param2)
		{
			if (Spi != null)
				Spi.Log(msg, param1, param2);
			else
				Console.WriteLine(msg, param1, param2);
		}

		public static void Error(string msg, params object[] args)
		{
			if (Spi != null)
				Spi.Error(msg, args);
			else
				Console.Error.WriteLine(args.Length == 0 ? msg : string.Format(msg, args));
		}
	}
}
