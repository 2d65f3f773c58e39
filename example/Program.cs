// The start: plays the host's part for the game (see README): builds the prefabs and loads
// scene 0, then reads commands, one a line, from standard input. End of input is quit.
using System;

static class Program
{
    static void Main()
    {
        Scenes.Launch();
        while (true)
        {
            string line = Console.ReadLine() ?? "quit";
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            try
            {
                if (!Commands.Execute(line)) break;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
            {
                Console.WriteLine(Commands.Usage);
            }
        }
    }
}
