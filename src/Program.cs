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
            try
            {
                using (HangmansRevenge game = new HangmansRevenge())
                {
                    game.Run();
                }
            }
            catch (System.Exception e)
            {
                using (CrashDebugGame game = new CrashDebugGame(e))
                {
                    game.Run();
                }
            }
        }
    }
#endif
}
