/*
 * Wraps operations on references (create, edit a property, delete, copy) so that each one writes
 * an event-log record through the shared EventLogger. Every method runs the caller's delegate
 * first and writes a success record only after it returns. On any exception it writes an error
 * record that includes the exception message, then rethrows with throw, so callers still see the
 * original exception and stack trace. The records carry the reference's ObjectId, TypeId and Id
 * along with a string array of names and values.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class ReferenceLogger
{
	private readonly EventLogger _logger;

	public ReferenceLogger(EventLogger logger)
	{
		_logger = logger;
	}

	public IReference LogCreating(Func<IReference> creatingFunc)
	{
		try
		{
			var reference = creatingFunc.Invoke();

			_logger.AddEventRecord(EventKind.ReferenceCreated, new[] { reference.Name }, reference.ObjectId,
				reference.TypeId, reference.Id);

			return reference;
		}
		catch (Exception e)
		{
			// When creation fails no reference exists yet, so this record holds only the message
			// and no identifiers.
			_logger.AddErrorRecord(EventKind.ReferenceNotCreated, new[] { e.Message });

			throw;
		}
	}

	public void LogPropertyEditing<T>(Action<IReference, T, T> propertyEditingAction, IReference reference,
		string displayPropertyName, T oldValue, T newValue)
	{
		// The name is read before the delegate runs, so both records show the name as it was
		// before the edit, even when the edited property is the name itself.
		var referenceName = reference.Name;

		try
		{
			propertyEditingAction.Invoke(reference, oldValue, newValue);

			// A null old or new value becomes a null entry through ?.ToString(). The delegate
			// applies the change; this method only passes the values through.
			_logger.AddEventRecord(EventKind.ReferencePropertyEdited,
				new[] { displayPropertyName, referenceName, oldValue?.ToString(), newValue?.ToString() }, reference.ObjectId,
				reference.TypeId, reference.Id);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.ReferencePropertyNotEdited,
				[displayPropertyName, referenceName, oldValue?.ToString(), newValue?.ToString(), e.Message],
				reference.ObjectId, reference.TypeId, reference.Id);

			throw;
		}
	}

	public void LogPropertyEditingWithoutValues<T>(Action<IReference, T, T> propertyEditingAction, IReference reference,
		string displayPropertyName, T oldValue, T newValue)
	{
		var referenceName = reference.Name;

		try
		{
			propertyEditingAction.Invoke(reference, oldValue, newValue);

			// Only the property and reference names are logged here, never the values, for either
			// outcome.
			_logger.AddEventRecord(EventKind.ReferencePropertyEditedFullDescription,
				new[] { displayPropertyName, referenceName }, reference.ObjectId, reference.TypeId, reference.Id);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.ReferencePropertyEditedFullWithError,
				[displayPropertyName, referenceName, e.Message], reference.ObjectId, reference.TypeId, reference.Id);

			throw;
		}
	}

	public void LogDeleting(Action deletingAction, IReference reference)
	{
		var referenceName = reference.Name;

		try
		{
			deletingAction.Invoke();

			_logger.AddEventRecord(EventKind.ReferenceDeleted, [referenceName], reference.ObjectId, reference.TypeId, reference.Id);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.ReferenceNotDeleted, [referenceName, e.Message], reference.ObjectId, reference.TypeId, reference.Id);

			throw;
		}
	}

	public IReference LogCopying(Func<IReference, IReference> copyingFunc, IReference reference)
	{
		try
		{
			var newReference = copyingFunc.Invoke(reference);

			// The success record uses the copy's identifiers. The failure record below falls back
			// to the source reference's identifiers, because no copy exists then.
			_logger.AddEventRecord(EventKind.ReferenceCopied, [reference.Name, newReference.Name], newReference.ObjectId, newReference.TypeId,
				newReference.Id);

			return newReference;
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.ReferenceNotCopied, [reference.Name, e.Message], reference.ObjectId, reference.TypeId,
				reference.Id);

			throw;
		}
	}
}
