namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Kinds of notifications a user gets.
    /// </summary>
    [System.Flags()]
    public enum NotificationTypes : uint
    {
        None = 0,
        Email = 1,
        Toast = 2,
        Inner = 4,
    }
}
