namespace NeonPrime
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // Disposing the game on exit releases its graphics and content resources.
            using (NeonPrime game = new NeonPrime())
            {
                game.Run();
            }
        }
    }
}
