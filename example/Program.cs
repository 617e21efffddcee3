using System;

/// <summary>
/// Starts the game: `dotnet run --project example [SCENE]`, "splash" by default. Reads one command a
/// line from standard input, runs a frame with it and prints the screen.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "splash");
        Console.Write(Host.Screen());
        string command;
        while ((command = Console.ReadLine()) != null && Host.Run(command))
        {
            Console.Write(Host.Screen());
        }
    }
}
