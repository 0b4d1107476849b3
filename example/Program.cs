// The start: builds the first scene (Menu unless named) and takes one command a line.
using System;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Scenes.Start(args.Length > 0 ? args[0] : "Menu");
            string line;
            while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
        }
    }
}
