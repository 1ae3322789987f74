/*
 * Runs each rights change on a viewpoint group through a caller-supplied action and records the
 * outcome in the shared event logger. Every method first reads the names, the catalog id from the
 * group's parent catalog and, where needed, the right-level display name; it then runs the action.
 * If the action completes, it writes a success record. If it throws, it writes an error record
 * carrying the exception message and rethrows. The event kind depends on the operation and, for
 * overriding, on the new flag value. The logger never makes the change itself; it only wraps the
 * action it is given.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;

namespace Welletec.Dorviren.Wrapper.FullMdm.EventLog;

/// <summary>
/// Журналирование событий средствами настройки прав групп точек зрения.
/// </summary>
public class ViewpointGroupSecurityLogger
{
    /// <summary>
    /// Receives every success and error record written here; it is set once by the constructor and
    /// shared by all methods.
    /// </summary>
    private readonly EventLogger _logger;

    public ViewpointGroupSecurityLogger(EventLogger logger)
    {
        _logger = logger;
    }

    public void LogRightSetting(
        Action action,
        IViewpointGroup group,
        IRole role,
        RightLevel rightLevel)
    {
        // These values are read before the try block. If one of these reads throws, the action
        // never runs and no error record is written. If the action succeeds, the records use the
        // values read before it ran.
        string groupName = group.Name;
        string roleName = role.Name;
        Guid catalogId = group.ParentCatalog.Reference.Id;
        // The right level is turned into its display text once, so the success record and the
        // error record show the same string.
        string rightLevelName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);
        try
        {
            action();
            // This record is written only after the action returns. It is also inside the try
            // block, so if writing it throws, the catch block still writes an error record.
            _logger.AddEventRecord(EventKind.SetViewpointGroupRight, new[] { roleName, rightLevelName, groupName },
                group.ObjectId, group.TypeId, catalogId);
        }
        catch (Exception e)
        {
            // The error record repeats the success record's values in the same order, with the
            // exception message appended last.
            _logger.AddErrorRecord(EventKind.SetViewpointGroupRightError, new[] { roleName, rightLevelName, groupName, e.Message },
                group.ObjectId, group.TypeId, catalogId);
            // A bare throw rethrows the original exception with its stack trace, so the caller
            // still sees the failure after it has been logged.
            throw;
        }
    }

    public void LogRightOverriding(
        Action action,
        IViewpointGroup viewpointGroup,
        IRole role,
        bool newValue)
    {
        string viewpointGroupName = viewpointGroup.Name;
        string roleName = role.Name;
        Guid catalogId = viewpointGroup.ParentCatalog.Reference.Id;
        try
        {
            action();
            // A true newValue selects the Enable event kind and false selects Disable; for
            // example, passing false records DisableRightOverridingOnViewpointGroup.
            _logger.AddEventRecord(
                newValue == true ? EventKind.EnableRightOverridingOnViewpointGroup : EventKind.DisableRightOverridingOnViewpointGroup,
                new[] { roleName, viewpointGroupName }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
        }
        catch (Exception e)
        {
            _logger.AddErrorRecord(
                newValue == true ? EventKind.EnableRightOverridingOnViewpointGroupError : EventKind.DisableRightOverridingOnViewpointGroupError,
                new[] { roleName, viewpointGroupName, e.Message }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
            throw;
        }
    }

    public void LogConceptRightAdded(
        Action action,
        IViewpointGroup viewpointGroup,
        IConcept concept)
    {
        string viewpointGroupName = viewpointGroup.Name;
        string conceptName = concept.Name;
        Guid catalogId = viewpointGroup.ParentCatalog.Reference.Id;
        try
        {
            action();
            _logger.AddEventRecord(EventKind.AddConceptRightToViewpointGroup,
                new[] { viewpointGroupName, conceptName }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
        }
        catch (Exception e)
        {
            // This error record lists the concept name before the group name, while the success
            // record above lists the group name first.
            _logger.AddErrorRecord(EventKind.AddConceptRightToViewpointGroupError,
                new[] { conceptName, viewpointGroupName, e.Message }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
            throw;
        }
    }
    
    public void LogConceptRightRemoved(
        Action action,
        IViewpointGroup viewpointGroup,
        IConcept concept)
    {
        string viewpointGroupName = viewpointGroup.Name;
        string conceptName = concept.Name;
        Guid catalogId = viewpointGroup.ParentCatalog.Reference.Id;
        try
        {
            action();
            _logger.AddEventRecord(EventKind.RemoveConceptRightFromViewpointGroup,
                new[] { viewpointGroupName, conceptName }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
        }
        catch (Exception e)
        {
            // As with adding, the error record puts the concept name first and the exception
            // message last.
            _logger.AddErrorRecord(EventKind.RemoveConceptRightFromViewpointGroupError,
                new[] { conceptName, viewpointGroupName, e.Message }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
            throw;
        }
    }

    public void LogConceptRightOverriding(
        Action action,
        IViewpointGroup viewpointGroup,
        IConcept concept,
        IRole role,
        bool newValue)
    {
        string viewpointGroupName = viewpointGroup.Name;
        string conceptName = concept.Name;
        string roleName = role.Name;
        Guid catalogId = viewpointGroup.ParentCatalog.Reference.Id;
        try
        {
            action();
            // Role, concept and group names are passed in this order for both the Enable and
            // Disable kinds.
            _logger.AddEventRecord(
                newValue == true ? EventKind.EnableRightOverridingOnViewpointGroupConcept : EventKind.DisableRightOverridingOnViewpointGroupConcept,
                new[] { roleName, conceptName, viewpointGroupName }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
        }
        catch (Exception e)
        {
            _logger.AddErrorRecord(
                newValue == true ? EventKind.EnableRightOverridingOnViewpointGroupConceptError : EventKind.DisableRightOverridingOnViewpointGroupConceptError,
                new[] { roleName, conceptName, viewpointGroupName, e.Message }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
            throw;
        }
    }
    
    public void LogConceptRightSetting(
        Action action,
        IViewpointGroup viewpointGroup,
        IConcept concept,
        IRole role,
        RightLevel rightLevel)
    {
        string viewpointGroupName = viewpointGroup.Name;
        string conceptName = concept.Name;
        string roleName = role.Name;
        Guid catalogId = viewpointGroup.ParentCatalog.Reference.Id;
        // This method combines the concept, role and right level, so its records carry four values
        // on success and five on error.
        string rightLevelName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);
        try
        {
            action();
            _logger.AddEventRecord(EventKind.SetViewpointGroupConceptRight,
                new[] { roleName, rightLevelName, conceptName, viewpointGroupName }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
        }
        catch (Exception e)
        {
            // The fifth element is the exception message; the first four match the success record.
            _logger.AddErrorRecord(EventKind.SetViewpointGroupConceptRightError,
                new[] { roleName, rightLevelName, conceptName, viewpointGroupName, e.Message }, viewpointGroup.ObjectId, viewpointGroup.TypeId, catalogId);
            throw;
        }
    }
}
