// Stand-in for the catalogue engine: options of a step of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    [Flags]
    public enum BusinessProcessItemDefinitionOptions
    {
        None = 0,
        IsUserCommentNeeded = 1,
        SetDateOfCompletionOnExecute = 2,
        SetDateOfStartOnExecute = 4
    }
}
