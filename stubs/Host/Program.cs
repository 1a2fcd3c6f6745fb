// Stand-in for the web page that hosts the Silverlight plug-in: it starts Loopy.App through the
// plug-in stand-in and reads commands from standard input, one a line:
//   frames N | down KEY | up KEY | click NAME | dump
// At the end of input the application exits.
using System;
using System.Windows;
using System.Windows.Input;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Plugin.Start(new Loopy.App());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string argument = words.Length > 1 ? words[1] : "";
                if (words.Length == 0)
                {
                    continue;
                }
                else if (words[0] == "frames" && int.TryParse(argument, out int count))
                {
                    for (int i = 0; i < count; i++) Plugin.Frame();
                }
                else if ((words[0] == "down" || words[0] == "up") && Enum.TryParse(argument, true, out Key key))
                {
                    Plugin.Key(key, words[0] == "down");
                }
                else if (words[0] == "click")
                {
                    if (!Plugin.Click(argument)) Console.WriteLine("no button " + argument + " on screen");
                }
                else if (words[0] == "dump")
                {
                    Console.Write(Plugin.Dump());
                }
                else
                {
                    Console.WriteLine("unknown command: " + line);
                }
            }
            Plugin.Exit();
        }
    }
}
