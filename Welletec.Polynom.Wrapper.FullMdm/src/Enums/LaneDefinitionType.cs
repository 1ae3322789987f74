namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Type of a lane of a business process.
    /// </summary>
    public enum LaneDefinitionType : int
    {
        None = 0,
        Execution = 1,
        Approving = 2,
        Other = 3,
    }
}
