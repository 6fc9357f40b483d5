using System;

/// <summary>
/// Starts the cab: builds the scene, then reads one command a line from standard input
/// (see README.md) and prints what the player sees and hears after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var host = new Host(Scene.Load(), Console.Out);
        Console.WriteLine("Bus cab ready. Commands: key, click, drag, scroll, button, slider, wait, crash, set, show, quit.");
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line)) { }
    }
}
