/*
 * Wraps element factory creation and deletion: the delegate runs inside try, success is recorded
 * through the EventLogger with the factory's ids and the group's structure reference id, and a
 * failure records the exception message before rethrowing.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
  public class ElementFactoryLogger 
  {
    private readonly EventLogger _logger;

    public ElementFactoryLogger(EventLogger logger)
    {
      _logger = logger;
    }

    /// <summary>
    /// The record carries the group's name, not a factory name; the group's name and id are read
    /// before creatingFunc runs.
    /// </summary>
    public IElementFactory LogCreating(Func<IElementFactory> creatingFunc, IGroup group)
    {
      var groupId = group.StructureItemReference.Id;
      var groupName = group.Name;
      try
      {
        var result = creatingFunc();
        _logger.AddEventRecord(EventKind.ElementFactoryCreated, new[] { groupName }, result.ObjectId, result.TypeId, groupId);
        return result;
      }
      catch (Exception ex)
      {
        // creatingFunc produced no factory, so object and type ids are logged as 0.
        _logger.AddErrorRecord(EventKind.ErrorWhenElementFactoryCreated, new[] { groupName, ex.Message }, 0, 0, groupId);
        throw;
      }
    }

    /// <summary>
    /// The group id and name are read before deletingAction, while the factory's own ids are read
    /// from it afterwards, in both the success and failure records.
    /// </summary>
    public void LogDeleting(Action deletingAction, IElementFactory elementFactory)
    {
      var elementFactoryGroupId = GetReferenceId(elementFactory);
      var groupName = elementFactory.Group.Name;

      try
      {
        deletingAction();
        _logger.AddEventRecord(EventKind.ElementFactoryDeleted, new[] { groupName },
          elementFactory.ObjectId, elementFactory.TypeId, elementFactoryGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(EventKind.ErrorWhenElementFactoryDeleted,
          new[] { groupName, ex.Message },
          elementFactory.ObjectId, elementFactory.TypeId, elementFactoryGroupId);
        throw;
      }
    }

    /// <summary>
    /// Like LogCreating and the document loggers, this takes the group's StructureItemReference.
    /// </summary>
    private Guid GetReferenceId(IElementFactory elementFactory) => elementFactory.Group.StructureItemReference.Id;
  }
}
