// The start: builds the menus level and runs one action a line from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Session session = new Session();
        Console.WriteLine(session.Run(""));
        string line;
        while ((line = Console.ReadLine()) != null) Console.WriteLine(session.Run(line));
    }
}
