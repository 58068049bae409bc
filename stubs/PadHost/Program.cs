// Stand-in host for the Xbox: runs the game's own NeonPrime class with the stand-in controller
// (VirtualPad) plugged in as a game component, and prints each rumble change the game makes.
// Players with a real controller use the game's own start, Program.Main in src/.
using System;

namespace PadHost
{
    static class Program
    {
        static void Main()
        {
            using (NeonPrime.NeonPrime game = new NeonPrime.NeonPrime())
            {
                VirtualPad pad = new VirtualPad(game, true);
                pad.RumbleChanged += (left, right) => Console.WriteLine("rumble left=" + left.ToString("0.00") + " right=" + right.ToString("0.00"));
                game.Components.Add(pad);
                game.Run();
            }
        }
    }
}
