namespace TankGameSpace
{
    /// <summary>
    /// Represents the states a screen can be in at a given time.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// Order follows a screen's life: it fades in, runs, fades out, then stays hidden.
        /// </summary>
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }
}
