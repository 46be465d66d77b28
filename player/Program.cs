// The host: plays the Unity player's part. Loads the named scene ("Main Menu" when none), runs frames and reads commands.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Host host = new Host(Console.Out);
		host.Start(args.Length > 0 ? args[0] : "Main Menu");
		string line;
		while (!host.Finished && (line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
		host.Stop();
		return 0;
	}
}
