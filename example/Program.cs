using System;
using UnityEngine;

public static class Program
{
    // Starts the game, prints the screen, then takes one command a line from standard input and
    // prints the screen after each.
    public static void Main()
    {
        Host.Start();
        Console.Write(Host.Screen());
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            if (command.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + command);
            try
            {
                Console.Write(Host.Do(command));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
        PlayerPrefs.Save();
    }
}
