// Starts the game at the menu and hands it the commands typed on standard input, one a line.
using System;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Host.Help);
        Host.Open("menu");
        Host.Run("show");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
