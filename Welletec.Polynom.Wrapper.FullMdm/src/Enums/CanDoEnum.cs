namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Answer to whether something may be done.
    /// </summary>
    public enum CanDoEnum : int
    {
        Yes = 0,
        No = 1,
        AskUser = 2,
        /// <summary>
        /// The web data services' name for <see cref="No"/>.
        /// </summary>
        NotCan = No,
    }
}
