// Starts scene 0 (the menu), or the scene whose number is the first argument, as Unity's editor plays an open scene,
// then runs the commands on standard input until they end or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var host = new Host();
        host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            host.Run(line);
        }
        // Unity writes the prefs when the game closes.
        PlayerPrefs.Save();
    }
}
