namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a lane of a business process permits.
    /// </summary>
    [System.Flags()]
    public enum LanePermissions : int
    {
        None = 0,
        Deletion = 1,
        EditingInitializationProperties = 2,
        EditingProperties = 4,
    }
}
