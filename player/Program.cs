// The console player: the host's part of the game (Unity's player loop and scene loading). It
// starts in scene 0, reads one command a line from standard input and prints the screen as text.
using System;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string save = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--save") save = args[i + 1];
                if (args[i] == "--as-mode") GameAssets.ASGameMode = args[i + 1];
            }
            Host.Start(save);
            Console.WriteLine("commands: load SCENE | look | click N|NAME | tap X Y | type NAME TEXT | pick NAME I | axis NAME V | hold B | release B | wait S | quit");
            string line;
            while (!Host.Quit && (line = Console.ReadLine()) != null)
            {
                string output = Host.Run(line);
                if (output.Length > 0) Console.Write(output);
            }
            return 0;
        }
    }
}
