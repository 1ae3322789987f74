namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Type of an event log record.
    /// </summary>
    public enum EventRecordType : int
    {
        Event = 0,
        Error = 1,
    }
}
