namespace TankGameSpace
{
    /// <summary>
    /// The campaign difficulty, as ScreenManager.mode holds it.
    /// </summary>
    enum GameMode
    {
        easy,
        medium,
        hard
    }

    /// <summary>
    /// The vehicles' ids, in the order of the vehicle arrays: Tank, Helicopter, Sub, Hovercraft.
    /// </summary>
    enum GameID
    {
        Tank,
        Helicopter,
        Sub,
        Hovercraft
    }

    /// <summary>
    /// The slots of Vehicle.UpgradeValues.
    /// </summary>
    enum Upgrade
    {
        Health,
        Armor,
        MainWeapon,
        SecondaryWeapon
    }
}
