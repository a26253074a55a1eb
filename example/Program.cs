// The start: does the engine's part and no more. It registers the scenes, loads Boot, runs frames
// (1/30 s each, fixed steps of 0.02 s) and plays the commands read from standard input; at the end
// it saves PlayerPrefs. Commands, one a line ('#' starts a comment):
//   click <object path> <Component>.<Method> [argument]   a button's wired call, or an animation event
//   tap | key <KeyCode> | wait <seconds> | touch <path> <path> | type <path> <text>
//   show [object path] | prefs
// With the setting GAME_AR_MODE=1 it plays the AR build: Constants.IsArMode is on before the scenes load.
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.Output += Console.WriteLine;
            Constants.IsArMode = Environment.GetEnvironmentVariable("GAME_AR_MODE") == "1";
            Scenes.Register();
            Scenes.Boot();
            Console.WriteLine("Scene: " + Host.ActiveScene);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    Commands.Run(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("  ! " + e.Message);
                }
            }
            PlayerPrefs.Save();
        }
    }
}
