/*
 * Builds one Game1, runs its loop, and disposes it afterwards.
 */
namespace ASM2011_demo
{
    static class Program
    {
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
