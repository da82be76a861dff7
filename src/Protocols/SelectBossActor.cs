namespace Protocols
{
    /// <summary>
    /// What a boss selection rolls: the egg, the dance mode, or both at the first pick.
    /// </summary>
    public enum SelectBossActor
    {
        All = 0,
        SelectEgg = 1,
        SelectMod = 2,
    }
}
