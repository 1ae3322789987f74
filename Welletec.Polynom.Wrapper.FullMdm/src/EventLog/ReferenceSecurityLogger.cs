/*
 * Logs adding or removing a role as administrator of a reference. Each call writes a beginning
 * record, then either a success record or an error record with the exception message, after which
 * the exception is rethrown. Role and reference names are read once and reused in every record.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class ReferenceSecurityLogger
{
	private readonly EventLogger _logger;

	public ReferenceSecurityLogger(EventLogger logger)
	{
		_logger = logger;
	}

	public void LogReferenceAdminAdding(Action action, IReference reference, IRole role)
	{
		var referenceName = reference.Name;
		var roleName = role.Name;
		// The beginning record is written outside the try block, so it stays in the log even when
		// the action fails, and if writing it throws, the action never runs.
		_logger.AddEventRecord(EventKind.ReferenceAdminAddingBeginning, [roleName, referenceName], reference.ObjectId, reference.TypeId,
			reference.Id);
		try
		{
			action.Invoke();

			_logger.AddEventRecord(EventKind.ReferenceAdminAdded, [roleName, referenceName], reference.ObjectId, reference.TypeId,
				reference.Id);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.ReferenceAdminNotAdded, [roleName, referenceName, e.Message], reference.ObjectId, reference.TypeId,
				reference.Id);

			throw;
		}
	}

	public void LogReferenceAdminRemoving(Action action, IReference reference, IRole role)
	{
		var referenceName = reference.Name;
		var roleName = role.Name;

		_logger.AddEventRecord(EventKind.ReferenceAdminRemovingBeginning, [roleName, referenceName], reference.ObjectId, reference.TypeId,
			reference.Id);
		try
		{
			action.Invoke();

			_logger.AddEventRecord(EventKind.ReferenceAdminRemoved, [roleName, referenceName], reference.ObjectId, reference.TypeId,
				reference.Id);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.ReferenceAdminNotRemoved, [roleName, referenceName, e.Message], reference.ObjectId,
				reference.TypeId, reference.Id);

			throw;
		}
	}
}
