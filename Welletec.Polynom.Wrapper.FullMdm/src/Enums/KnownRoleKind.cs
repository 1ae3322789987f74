namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Roles every storage has; see ISessionObjects.GetKnownRole.
    /// </summary>
    public enum KnownRoleKind : int
    {
        Administrators = 0,
        Experts = 1,
        Users = 2,
        TicketsAdministrators = 3,
    }
}
