using System;
using System.IO;
using System.Reflection;

namespace Tools
{
	/// <summary>
	/// Runs the Main of CALTAVIA.ConfigGen, CALTAVIA.GameConfigValidator or CALTAVIA.ConfigCodeGen,
	/// picked by the first argument, with the other arguments.
	/// </summary>
	public static class Program
	{
		private static readonly string[] programs = { "ConfigGen", "GameConfigValidator", "ConfigCodeGen" };

		public static int Main(string[] args)
		{
			if (args.Length == 0 || Array.IndexOf(programs, args[0]) < 0)
			{
				Console.WriteLine("Usage: Tools <ConfigGen|GameConfigValidator|ConfigCodeGen> [arguments of that program]");
				return 1;
			}
			var type = Assembly.Load("Game").GetType("CALTAVIA." + args[0]);
			if (type == null)
			{
				Console.WriteLine("CALTAVIA.{0} is not in the build yet (src/LeftOut.props)", args[0]);
				return 1;
			}
			// As the launcher's InitLoadInternalConfig step does first: the config paths read it.
			UnityEngine.Application.DataRoot = FindDataRoot();
			CALTAVIA.InternalConfig.LoadInternalConfig();
			var rest = new string[args.Length - 1];
			Array.Copy(args, 1, rest, 0, rest.Length);
			try
			{
				type.GetMethod("Main", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { rest });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// The data folder holding StreamingAssets/: the working folder or the nearest one above it,
		/// or its gamedata/ (so the programs run from the repository root or from inside gamedata/).
		/// </summary>
		private static string FindDataRoot()
		{
			for (var dir = Directory.GetCurrentDirectory(); dir != null; dir = Path.GetDirectoryName(dir))
			{
				if (Directory.Exists(Path.Combine(dir, "StreamingAssets")))
					return dir;
				if (Directory.Exists(Path.Combine(dir, "gamedata", "StreamingAssets")))
					return Path.Combine(dir, "gamedata");
			}
			return UnityEngine.Application.DataRoot;
		}
	}
}
