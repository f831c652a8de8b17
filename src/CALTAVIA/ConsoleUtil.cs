/*
 * Writes one line to the console in a given color and then restores the previous foreground color.
 */
using System;

namespace CALTAVIA
{
    public class ConsoleUtil
	{
		public static void ConsoleOutput(string content, ConsoleColor color)
		{
            ConsoleColor oldColor = Console.ForegroundColor;
            Console.ForegroundColor = color;
			Console.WriteLine(content);
			Console.ForegroundColor = oldColor;
		}
	}
}
