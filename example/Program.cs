using System;

// Plays the engine's part for the game: one event a line from standard input (see Game).
public static class Program
{
    public static void Main()
    {
        Game game = new Game();
        string line;
        while ((line = Console.ReadLine()) != null) {
            try {
                game.Run(line);
            } catch (Exception e) {
                // As the engine's console does: the error is logged and play goes on.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
