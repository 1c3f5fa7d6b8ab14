/*
 * Creates the game, runs its loop until it exits, and then disposes it through using.
 */
namespace ElneNo
{
    static class Program
    {
        /// <summary>
        /// The application starting point
        /// </summary>
        static void Main(string[] args)
        {
            using (GameStateManagementGame game = new GameStateManagementGame())
            {
                game.Run();
            }
        }
    }
}
