// The start: loads the lobby, then reads commands from standard input, one a line, until quit.
using System;

public static class Program
{
    public static void Main()
    {
        Host host = new Host(Console.Out);
        Scenes.Load("GamePlay");
        host.Frames(2);
        host.Run("show Lobby/Label_");
        Console.WriteLine("Ready; help lists the commands.");
        string line;
        while (!host.Done && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            host.Run(line);
        }
    }
}
