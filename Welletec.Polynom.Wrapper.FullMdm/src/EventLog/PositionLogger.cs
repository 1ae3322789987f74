/*
 * Records position operations in the event log by wrapping caller-supplied delegates for creating,
 * editing, deleting and moving positions, and for attaching or detaching users and roles. Each
 * method captures the names it needs, runs the delegate, then writes a success record. If the
 * delegate throws, the method writes an error record that includes the exception message and
 * rethrows the same exception. Records about users and roles are filed under the user's or role's
 * identifiers rather than the position's.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class PositionLogger
{
    private readonly EventLogger _logger;

    public PositionLogger(EventLogger logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// A failed creation has no position to refer to, so the error record uses 0 for both
    /// identifiers and carries only the exception message.
    /// </summary>
    public IPosition LogCreating(Func<IPosition> creatingFunc)
    {
        try
        {
            var position = creatingFunc();
            _logger.AddEventRecord(EventKind.LogMessage_PositionAdd, new[] { position.Name }, position.ObjectId, position.TypeId, Guid.Empty);
            return position;
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionAddFailed, new[] { ex.Message }, 0, 0, Guid.Empty);
            // Rethrowing with a bare throw preserves the original stack trace, so logging never
            // swallows the failure.
            throw;
        }
    }

    /// <summary>
    /// oldValue and newValue are passed to the action and also written as text. A null value
    /// becomes a null entry instead of throwing; for example, null to "B" yields {
    /// displayPropertyName, name, null, "B" }.
    /// </summary>
    public void LogPropertyEditing<T>(Action<IPosition, T, T> propertyEditingAction, IPosition position, string displayPropertyName, T oldValue, T newValue)
    {
        // The name is read before the action, so the record names the position as it was, even
        // when the edited property is its name.
        var name = position.Name;

        try
        {
            propertyEditingAction(position, oldValue, newValue);

            _logger.AddEventRecord(EventKind.LogMessage_PositionEdit, new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString() },
                position.ObjectId, position.TypeId, Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionEditFailed, new[] { displayPropertyName, name, oldValue?.ToString(),
                newValue?.ToString(), ex.Message }, position.ObjectId, position.TypeId, Guid.Empty);

            throw;
        }
    }

    public void LogDeleting(Action deletingAction, IPosition position)
    {
        // The name is captured before deletingAction runs, so both records can name the position
        // without reading it after removal.
        var name = position.Name;

        try
        {
            deletingAction();

            _logger.AddEventRecord(EventKind.LogMessage_PositionDelete,
                new[] { name }, position.ObjectId, position.TypeId, Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionDeleteFailed,
                new[] { name, ex.Message }, position.ObjectId, position.TypeId, Guid.Empty);

            throw;
        }
    }

    /// <summary>
    /// The parent names are taken as given from the caller, not read from the position, so the
    /// caller must supply the names before and after the move. Only the position is passed to
    /// action.
    /// </summary>
    public void LogMoving(Action<IPosition> action, IPosition position, string oldParentName, string newParentName)
    {
        var name = position.Name;

        try
        {
            action(position);

            _logger.AddEventRecord(EventKind.LogMessage_PositionMove, new[] { name, oldParentName, newParentName }, position.ObjectId, position.TypeId,
                Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionMoveFailed, new[] { name, oldParentName, newParentName, ex.Message },
                position.ObjectId, position.TypeId, Guid.Empty);

            throw;
        }
    }

    /// <summary>
    /// The record is keyed by user.ObjectId and user.TypeId, so it is filed under the user. Its
    /// text lists the user's label first, then the position name.
    /// </summary>
    public void LogUserAdding(Action<IPosition, IUser> action, IPosition position, IUser user)
    {
        var positionName = position.Name;
        // The label is read before the action, so the success and failure records use the same
        // text.
        var userName = GetUserName(user);

        try
        {
            action(position, user);

            _logger.AddEventRecord(EventKind.LogMessage_PositionEditUserAdd,
                new[] { userName, positionName }, user.ObjectId, user.TypeId, Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionEditUserAddFailed,
                new[] { userName, positionName, ex.Message }, user.ObjectId, user.TypeId, Guid.Empty);

            throw;
        }
    }

    public void LogUserRemoving(Action<IPosition, IUser> action, IPosition position, IUser user)
    {
        var positionName = position.Name;
        var userName = GetUserName(user);

        try
        {
            action(position, user);

            _logger.AddEventRecord(EventKind.LogMessage_PositionEditUserRemove, new[] { userName, positionName }, user.ObjectId, user.TypeId,
                Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionEditUserRemoveFailed,
                new[] { userName, positionName, ex.Message }, user.ObjectId, user.TypeId, Guid.Empty);

            throw;
        }
    }

    /// <summary>
    /// The records are keyed by the role's identifiers rather than the position's.
    /// </summary>
    public void LogRoleAdding(Action<IPosition, IRole> action, IPosition position, IRole role)
    {
        var positionName = position.Name;
        var roleName = role.Name;

        try
        {
            action(position, role);

            _logger.AddEventRecord(EventKind.LogMessage_PositionEditRoleAdd, new[] { positionName, roleName }, role.ObjectId, role.TypeId, Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionEditRoleAddFailed,
                new[] { roleName, positionName, ex.Message }, role.ObjectId, role.TypeId, Guid.Empty);

            throw;
        }
    }

    public void LogRoleRemoving(Action<IPosition, IRole> action, IPosition position, IRole role)
    {
        var positionName = position.Name;
        var roleName = role.Name;

        try
        {
            action(position, role);

            _logger.AddEventRecord(EventKind.LogMessage_PositionEditRoleRemove, new[] { positionName, roleName }, role.ObjectId, role.TypeId,
                Guid.Empty);
        }
        catch (Exception ex)
        {
            _logger.AddErrorRecord(EventKind.LogMessage_PositionEditRoleRemoveFailed,
                new[] { positionName, roleName, ex.Message }, role.ObjectId, role.TypeId, Guid.Empty);

            throw;
        }
    }

    /// <summary>
    /// Both user methods take the logged label from here, which returns DisplayName.
    /// </summary>
    private string GetUserName(IUser user)
    {
        return user.DisplayName;
    }
}
