/*
 * Logs restricted-list operations: creation, property edits with and without values, deletion, and
 * changes to whether a list applies to a role or to a group-property owner. Each method runs the
 * supplied delegate and then writes a success record. On an exception it writes an error record
 * that adds the exception message, then rethrows. Wherever identifiers are written, the list's
 * ObjectId and TypeId are followed by Guid.Empty in the last slot.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class RestrictedListLogger
{
	private readonly EventLogger _logger;

	public RestrictedListLogger(EventLogger logger)
	{
		_logger = logger;
	}

	public IRestrictedList LogCreating(Func<IRestrictedList> creatingFunc)
	{
		try
		{
			var restrictedList = creatingFunc.Invoke();

			_logger.AddEventRecord(EventKind.RestrictedListCreated, new[] { restrictedList.Name }, restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);

			return restrictedList;				
		}
		catch (Exception e)
		{
			// No list exists when creation fails, so only the message is recorded.
			_logger.AddErrorRecord(EventKind.RestrictedListNotCreated, new[] { e.Message });

			throw;
		}
	}

	public void LogPropertyEditing<T>(Action<IRestrictedList, T, T> propertyEditingAction, IRestrictedList restrictedList,
		string displayPropertyName, T oldValue, T newValue)
	{
		// The name is captured before the edit, so the records keep the pre-edit name.
		var restrictedListName = restrictedList.Name;

		try
		{
			propertyEditingAction.Invoke(restrictedList, oldValue, newValue);

			_logger.AddEventRecord(EventKind.RestrictedListPropertyEdited,
				new[] { displayPropertyName, restrictedListName, oldValue?.ToString(), newValue?.ToString() }, restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.RestrictedListPropertyNotEdited,
				[displayPropertyName, restrictedListName, oldValue?.ToString(), newValue?.ToString(), e.Message], restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);

			throw;
		}
	}

	/// <summary>
	/// Logs only the property and list names, never the old or new value, for either outcome.
	/// </summary>
	public void LogPropertyEditingWithoutValues<T>(Action<IRestrictedList, T, T> propertyEditingAction,
		IRestrictedList restrictedList, string displayPropertyName, T oldValue, T newValue)
	{
		var restrictedListName = restrictedList.Name;

		try
		{
			propertyEditingAction.Invoke(restrictedList, oldValue, newValue);

			_logger.AddEventRecord(EventKind.RestrictedListPropertyEditedFullDescription,
				new[] { displayPropertyName, restrictedListName }, restrictedList.ObjectId, restrictedList.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.RestrictedListPropertyEditedWithError, [
					displayPropertyName, restrictedListName, e.Message
				],
				restrictedList.ObjectId, restrictedList.TypeId, Guid.Empty);

			throw;
		}
	}

	public void LogDeleting(Action deletingAction, IRestrictedList restrictedList)
	{
		// The name is read before the delete runs, and both records use that value.
		var restrictedListName = restrictedList.Name;

		try
		{
			deletingAction.Invoke();

			_logger.AddEventRecord(EventKind.RestrictedListDeleted, new[] { restrictedListName }, restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.RestrictedListNotDeleted, new[] { restrictedListName, e.Message }, restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);

			throw;
		}
	}

	/// <summary>
	/// The flag values are written as bool.ToString text; for example, list A, role R, oldValue
	/// false and newValue true give the array [A, R, False, True].
	/// </summary>
	public void LogRestrictedListForRoleChanging(Action changingAction, IRestrictedList restrictedList, IRole role, bool oldValue, bool newValue)
	{
		var restrictedListName = restrictedList.Name;
		var roleName = role.Name;
		
		try
		{
			changingAction.Invoke();
			
			_logger.AddEventRecord(EventKind.RestrictedListForRoleChanged, [restrictedListName, roleName, oldValue.ToString(), newValue.ToString()], restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.RestrictedListForRoleNotChanged, [restrictedListName, roleName, oldValue.ToString(), newValue.ToString(), e.Message], restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);

			throw;
		}
	}

	public void LogRestrictedListForGroupPropertyOwnerChanging(Action changingAction, IRestrictedList restrictedList, Properties.Extensions.Model.Catalogization.IGroupPropertyOwner groupPropertyOwner, bool oldValue, bool newValue)
	{
		var restrictedListName = restrictedList.Name;
		var groupPropertyOwnerName = groupPropertyOwner.Name;
		// The owner's type picks the pair of record kinds: an IElement logs the Element kinds, and
		// any other owner logs the ElementType kinds. Both kinds are chosen before the action
		// runs.
		var isElement = groupPropertyOwner is IElement;
		var eventKindOfChanging = groupPropertyOwner is IElement ? EventKind.RestrictedListForElementChanged : EventKind.RestrictedListForElementTypeChanged;
		var eventKindOfNotChanging = isElement ? EventKind.RestrictedListForElementNotChanged : EventKind.RestrictedListForElementTypeNotChanged;
		
		try
		{
			changingAction.Invoke();
			
			_logger.AddEventRecord(eventKindOfChanging, [restrictedListName, groupPropertyOwnerName, oldValue.ToString(), newValue.ToString()], restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(eventKindOfNotChanging, [restrictedListName, groupPropertyOwnerName, oldValue.ToString(), newValue.ToString(), e.Message], restrictedList.ObjectId,
				restrictedList.TypeId, Guid.Empty);

			throw;
		}
	}
}
