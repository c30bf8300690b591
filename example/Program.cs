using System;
using System.IO;
using System.Text;

public static class Program
{
	/// <summary>
	/// Builds the game and reads commands from standard input, or from the file named.
	/// </summary>
	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Game.Setup();
		Commands commands = new Commands();
		using (TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In)
		{
			commands.RunAll(input);
		}
		return 0;
	}
}
