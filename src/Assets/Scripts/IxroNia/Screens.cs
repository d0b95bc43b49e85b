namespace Assets.Scripts.IxroNia
{
    /// <summary>
    /// One per scene; the name is the scene's name.
    /// </summary>
    public enum Screens
    {
        Menu,
        Map,
        Level
    }
}
