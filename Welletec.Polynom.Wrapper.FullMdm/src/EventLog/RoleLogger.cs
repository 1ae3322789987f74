/*
 * Logs role creation, property edits and deletion around caller-supplied delegates. It writes a
 * success record after the delegate returns, or an error record with the exception message before
 * rethrowing. Records carry the role's ObjectId and TypeId, with Guid.Empty as the last
 * identifier.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class RoleLogger
{
	private readonly EventLogger _logger;

	public RoleLogger(EventLogger logger)
	{
		_logger = logger;
	}

	public IRole LogCreating(Func<IRole> creatingFunc)
	{
		try
		{
			var role = creatingFunc.Invoke();

			_logger.AddEventRecord(EventKind.RoleCreated, new[] { role.Name }, role.ObjectId,
				role.TypeId, Guid.Empty);

			return role;
		}
		catch (Exception e)
		{
			// No role exists when creation fails, so the error record holds only the message and
			// no identifiers.
			_logger.AddErrorRecord(EventKind.RoleNotCreated, new[] { e.Message });

			throw;
		}
	}

	public void LogPropertyEditing<T>(Action<IRole, T, T> propertyEditingAction, IRole role, string displayPropertyName, T oldValue, T newValue)
	{
		// Captured before the edit, so a rename is logged under the old name.
		var roleName = role.Name;

		try
		{
			propertyEditingAction.Invoke(role, oldValue, newValue);

			_logger.AddEventRecord(EventKind.RolePropertyEdited,
				new[] { displayPropertyName, roleName, oldValue?.ToString(), newValue?.ToString() }, role.ObjectId,
				role.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.RolePropertyNotEdited,
				[displayPropertyName, roleName, oldValue?.ToString(), newValue?.ToString(), e.Message],
				role.ObjectId, role.TypeId, Guid.Empty);

			throw;
		}
	}

	public void LogDeleting(Action deletingAction, IRole role)
	{
		var roleName = role.Name;

		try
		{
			deletingAction.Invoke();

			_logger.AddEventRecord(EventKind.RoleDeleted, [roleName], role.ObjectId, role.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.RoleNotDeleted, [roleName, e.Message], role.ObjectId, role.TypeId, Guid.Empty);

			throw;
		}
	}
}
