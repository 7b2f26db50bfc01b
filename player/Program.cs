using System;

// The start: plays the game from the scene named on the command line (default build index 0),
// reading one command a line from standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        Game.Run(Console.In, Console.Out, args.Length > 0 ? args[0] : "0");
    }
}
