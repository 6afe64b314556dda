namespace TankGameSpace
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            using (HangmansRevenge game = new HangmansRevenge())
            {
                // Disposed only after the crash screen: a game run after another was disposed crashes.
                try
                {
                    game.Run();
                }
                catch (System.Exception e)
                {
                    using (CrashDebugGame crashGame = new CrashDebugGame(e))
                    {
                        crashGame.Run();
                    }
                }
            }
        }
    }
#endif
}
