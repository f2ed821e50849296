// Drives LOKSIM3D as a caller does: example "NAME|NAME..." [KEY...]
using System;
using LoksimControl;

class Program
{
    static void Main(string[] args)
    {
        ILoksimAutoServer loksim = new LoksimAutoServer();
        loksim.StartWaitForCommands(1000);
        Console.WriteLine("LOKSIM3D running: " + loksim.LoksimIsRunning());
        Console.WriteLine("Simulation running: " + loksim.SimulationIsRunning());
        // Every argument after the first is parsed as a key code and sent in order; int.Parse
        // throws on non-numeric input.
        for (int i = 1; i < args.Length; i++)
            loksim.SendKey(int.Parse(args[i]));
        // args[0] holds the pipe-separated value names.
        Console.WriteLine(loksim.GetSimData(args[0]));
        loksim.StopWaitForCommands();
    }
}
