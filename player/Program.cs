// Starts the game at its first scene and plays it from the commands on standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        var options = new PlayerOptions();
        // Arguments are read in pairs; a final flag with no value after it is left unread.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--scene": options.Scene = args[i + 1]; break;
                case "--scores": options.ScoresUrl = args[i + 1]; break;
                case "--prefs": options.PrefsPath = args[i + 1]; break;
                // Parses in the current culture; a value that is not a number throws.
                case "--seed": options.Seed = int.Parse(args[i + 1]); break;
                // Any unknown flag prints usage and exits with code 2 before the game starts.
                default: Console.Error.WriteLine("usage: [--scene NAME] [--scores URL] [--prefs FILE] [--seed N]"); return 2;
            }
        }
        // Disposing the player stops the scores server it started, if any.
        using var player = new Player(options);
        Console.WriteLine(Player.Help);
        string line;
        // Stops at end of input or as soon as a game script asks to quit.
        while (!player.Quit && (line = Console.ReadLine()) != null)
        {
            string output = player.Run(line);
            // Commands that print nothing add no empty line.
            if (output.Length > 0) Console.WriteLine(output);
        }
        return 0;
    }
}
