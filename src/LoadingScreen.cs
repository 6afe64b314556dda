namespace TankGameSpace
{
    /// <summary>
    /// Moves from one set of screens to another: every screen now on the manager leaves, then the
    /// given screens are added.
    /// </summary>
    static class LoadingScreen
    {
        /// <summary>
        /// loadingIsSlow is kept for the callers; the screens load at once either way. Null
        /// entries are skipped.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            foreach (GameScreen screen in screensToLoad)
            {
                if (screen != null)
                    screenManager.AddScreen(screen);
            }
        }
    }
}
