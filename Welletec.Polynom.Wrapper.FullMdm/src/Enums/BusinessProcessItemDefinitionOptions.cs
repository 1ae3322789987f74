namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Options of a business process item definition.
    /// </summary>
    [System.Flags()]
    public enum BusinessProcessItemDefinitionOptions : int
    {
        None = 0,
        IsUserCommentNeeded = 1,
        SetDateOfCompletionOnExecute = 2,
        SetDateOfStartOnExecute = 4,
    }
}
