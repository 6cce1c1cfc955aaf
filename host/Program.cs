// The start: runs the game from its first scene and reads the player's commands, one a line.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public const string DefaultPrefsFile = "game.prefs";

        public static int Main(string[] args)
        {
            PlayerPrefs.UseFile(args.Length > 0 ? args[0] : DefaultPrefsFile);
            using (Player player = new Player(Console.Out))
            {
                player.Start();
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
                    try
                    {
                        if (!player.Execute(line)) break;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("error " + e.GetType().Name + ": " + e.Message);
                        Console.WriteLine(e.StackTrace);
                    }
                }
            }
            return 0;
        }
    }
}
