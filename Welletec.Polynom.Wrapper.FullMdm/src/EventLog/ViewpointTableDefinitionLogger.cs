/*
 * Runs the creation and deletion of viewpoint table definitions, which callers pass in as
 * delegates, and records each in the shared EventLogger. Each record carries the name of the
 * element factory's group and the reference id of that group's parent catalog. If the delegate
 * throws, an error record with the exception message is written and the exception is rethrown.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;

#nullable enable

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class ViewpointTableDefinitionLogger
{
    private readonly EventLogger _logger;

    public ViewpointTableDefinitionLogger(EventLogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// The group and reference are taken from the factory because the table definition does not
    /// exist until creatingFunc returns.
    /// </summary>
    public IViewpointTableDefinition LogCreating(Func<IViewpointTableDefinition> creatingFunc, IElementFactory elementFactory)
    {
        // Both values are read before the try, so a failure here propagates without an error
        // record.
        var referenceId = elementFactory.Group.ParentCatalog.Reference.Id;
        var groupName = elementFactory.Group.Name;

        try
        {
            var viewpointTableDefinition = creatingFunc();

            _logger.AddEventRecord(EventKind.ViewpointTableDefinitionCreated, [groupName], viewpointTableDefinition.ObjectId,
                viewpointTableDefinition.TypeId, referenceId);

            return viewpointTableDefinition;
        }
        catch (Exception exception)
        {
            // The object id and type id are written as 0 because no table definition was created.
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileViewpointTableDefinitionCreation, [groupName, exception.Message],
                0, 0, referenceId);

            throw;
        }
    }

    public void LogDeleting(Action deletingAction, IViewpointTableDefinition viewpointTableDefinition)
    {
        // Both values are read before deletion, so they come from the definition as it was before
        // deletingAction runs.
        var referenceId = GetReferenceId(viewpointTableDefinition);
        var groupName = viewpointTableDefinition.ElementFactory.Group.Name;

        try
        {
            deletingAction();

            _logger.AddEventRecord(EventKind.ViewpointTableDefinitionDeleted, [groupName],
                viewpointTableDefinition.ObjectId, viewpointTableDefinition.TypeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileViewpointTableDefinitionDeletion,
                [groupName, exception.Message], viewpointTableDefinition.ObjectId, viewpointTableDefinition.TypeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// This walks the same chain as LogCreating, reached through the definition's own element
    /// factory.
    /// </summary>
    private Guid GetReferenceId(IViewpointTableDefinition viewpointTableDefinition)
    {
        return viewpointTableDefinition.ElementFactory.Group.ParentCatalog.Reference.Id;
    }
}
