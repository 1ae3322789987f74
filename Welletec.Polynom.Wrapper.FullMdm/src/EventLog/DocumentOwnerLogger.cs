/*
 * Sends document linking and unlinking through the element or group logger of an
 * EventLoggersSource, chosen by the owner's runtime type. IElement is tested before IGroup, so an
 * owner implementing both is logged as an element; any other owner just runs the action with no
 * record.
 */
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
  public class DocumentOwnerLogger 
  {
    /// <summary>
    /// Supplies the element and group loggers, which are read from it on each call.
    /// </summary>
    private readonly EventLoggersSource _eventLoggersSource;

    public DocumentOwnerLogger(EventLoggersSource eventLoggersSource)
    {
      _eventLoggersSource = eventLoggersSource;
    }

    public void LogDocumentLinking(Action action, IDocumentOwner documentOwner, IDocument document)
    {
      if (documentOwner is IElement element)
      {
        _eventLoggersSource.ElementLogger.LogDocumentLinking(action, element, document);
      }
      else if (documentOwner is IGroup group)
      {
        _eventLoggersSource.GroupLogger.LogDocumentLinking(action, group, document);
      }
      else
      {
        action();
      }
    }

    public void LogDocumentUnlinking(Action action, IDocumentOwner documentOwner, IDocument document)
    {

      if (documentOwner is IElement element)
      {
        _eventLoggersSource.ElementLogger.LogDocumentUnlinking(action, element, document);
      }
      else if (documentOwner is IGroup group)
      {
        _eventLoggersSource.GroupLogger.LogDocumentUnlinking(action, group, document);
      }
      else
      {
        action();
      }
    }
  }
}
