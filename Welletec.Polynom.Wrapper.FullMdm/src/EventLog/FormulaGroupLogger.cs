/*
 * Writes event-log entries for operations on formula groups by wrapping each operation, passed in
 * as a delegate, in a call to the injected EventLogger. The logging methods share one flow:
 * capture the group's name, run the operation, then add a success record; if anything in the try
 * block throws, they add an error record carrying the exception message and rethrow. Every record
 * here uses Guid.Empty as its parent id. Success and error records use paired EventKind values.
 */
using System;

using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class FormulaGroupLogger : IBaseGroupLogger
{
	private readonly EventLogger _logger;

	public FormulaGroupLogger(EventLogger logger)
	{
		_logger = logger;
	}

	public void LogPropertyEditing<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction,
		TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue)
		where TCatalogNode : IBaseGroup
	{
		// The name is read before the action runs, so renaming a group logs it under its old name.
		string groupName = catalogNode.Name;
		Guid parentId = Guid.Empty;
		try
		{
			propertyEditingAction(catalogNode, oldValue, newValue);
			// Written only after the action returns; an exception raised while writing this record
			// is also caught below and produces an error record. A null oldValue or newValue
			// becomes a null entry rather than throwing.
			_logger.AddEventRecord(EventKind.FormulaGroupPropertyEditing,
				new[] { displayPropertyName, groupName, oldValue?.ToString(), newValue?.ToString() },
				catalogNode.ObjectId, catalogNode.TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaGroupPropertyEditing,
				new[] { displayPropertyName, groupName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
				catalogNode.ObjectId, catalogNode.TypeId, parentId);
			// A bare throw keeps the original stack trace, so callers see the operation's own
			// exception after it has been logged.
			throw;
		}
	}

	/// <summary>
	/// Follows the same flow as LogPropertyEditing, but the record holds only the property and
	/// group names, leaving the values out of the log.
	/// </summary>
	public void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction,
		TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue)
		where TCatalogNode : IBaseGroup
	{
		string groupName = catalogNode.Name;
		Guid parentId = Guid.Empty;
		try
		{
			propertyEditingAction(catalogNode, oldValue, newValue);
			_logger.AddEventRecord(EventKind.FormulaGroupPropertyEditingWithoutValues,
				new[] { displayPropertyName, groupName },
				catalogNode.ObjectId, catalogNode.TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaGroupPropertyEditingWithoutValues,
				new[] { displayPropertyName, groupName, ex.Message },
				catalogNode.ObjectId, catalogNode.TypeId, parentId);
			throw;
		}
	}

	public void LogDeleting(Action deletingAction, IBaseGroup baseGroup)
	{
		// The name is captured through a cast before the try, so it is still available for the
		// record after deletion. A group lacking IAbleToHaveChangeableName throws
		// InvalidCastException here, and no error record is written.
		string groupName = ((IAbleToHaveChangeableName)baseGroup).Name;
		Guid parentId = Guid.Empty;
		try
		{
			deletingAction();
			_logger.AddEventRecord(EventKind.FormulaGroupDeleting,
				new[] { groupName },
				((IIdentificable)baseGroup).ObjectId, ((IIdentificable)baseGroup).TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaGroupDeleting,
				new[] { groupName, ex.Message },
				((IIdentificable)baseGroup).ObjectId, ((IIdentificable)baseGroup).TypeId, parentId);
			throw;
		}
	}

	/// <summary>
	/// The action receives only the node; the parent names are plain strings from the caller and
	/// are written to the record unchanged.
	/// </summary>
	public void LogMoving<TCatalogNode>(Action<TCatalogNode> action, TCatalogNode catalogNode, string oldParentName, string newParentName)
		where TCatalogNode : IBaseGroup
	{
		string groupName = catalogNode.Name;
		Guid parentId = Guid.Empty;
		try
		{
			action(catalogNode);
			_logger.AddEventRecord(EventKind.FormulaGroupMoving,
				new[] { groupName, oldParentName, newParentName },
				catalogNode.ObjectId, catalogNode.TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaGroupMoving,
				new[] { groupName, oldParentName, newParentName, ex.Message },
				catalogNode.ObjectId, catalogNode.TypeId, parentId);
			throw;
		}
	}

	/// <summary>
	/// On success the record takes the new group's name and ids from the returned node.
	/// </summary>
	public TCatalogNode LogCreating<TCatalogNode>(Func<TCatalogNode> creatingFunc, IReference reference = null) where TCatalogNode : IBaseGroup
	{
		try
		{
			var result = creatingFunc();
			_logger.AddEventRecord(EventKind.FormulaGroupCreating, new[] { result.Name },
				result.ObjectId, result.TypeId, Guid.Empty);
			return result;
		}
		catch (Exception ex)
		{
			// No group exists when creation fails, so the error record carries zero ids and only
			// the exception message.
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaGroupCreating,
				new[] { ex.Message },
				0, 0, Guid.Empty);
			throw;
		}
	}

	/// <summary>
	/// The success record is filed under the copy's ids and lists the source name followed by the
	/// copy's name. A failure is filed under the source group's ids, since no copy is available.
	/// </summary>
	public IBaseGroup LogCopying(Func<IBaseGroup, IBaseGroup> copyingFunc, IBaseGroup baseGroup)
	{
		Guid parentId = Guid.Empty;
		try
		{
			var result = copyingFunc(baseGroup);
			_logger.AddEventRecord(EventKind.FormulaGroupCopying, new[] { ((IAbleToHaveChangeableName)baseGroup).Name, ((IAbleToHaveChangeableName)result).Name },
				((IIdentificable)result).ObjectId, ((IIdentificable)result).TypeId, parentId);
			return result;
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaGroupCopying, new[] { ((IAbleToHaveChangeableName)baseGroup).Name, ex.Message },
				((IIdentificable)baseGroup).ObjectId, ((IIdentificable)baseGroup).TypeId, parentId);
			throw;
		}
	}

	public IMultiCatalogedItem LogMultiClassificationElementAdding(Func<IMultiCatalogedItem> func, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
	{
		return null;
	}

	public void LogMultiClassificationElementRemoving(Action action, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
	{
	}

	public void LogRecursivePropertiesEvaluating(Action action, IBaseGroup baseGroup)
	{
	}
}
