using System;
using System.IO;

// The start: `Host [FILE]` makes the first scene and plays the commands of FILE, or of standard input.
public static class Program
{
	public static int Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Runner runner = new Runner();
		runner.MakeFirstScene();
		return runner.Run(input);
	}
}
