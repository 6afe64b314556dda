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
                game.Run();
            }
        }
    }
#endif
}
