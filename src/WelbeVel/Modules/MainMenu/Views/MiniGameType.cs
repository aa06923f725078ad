namespace WelbeVel.Modules.MainMenu.Views
{
    /// <summary>
    /// The mini-game a menu button starts; same members and order as MiniGameName, which it is
    /// cast to.
    /// </summary>
    public enum MiniGameType
    {
        Spa,
        Manicure,
        Pedicure,
        HairSalon,
        Makeup,
        Dressup
    }
}
