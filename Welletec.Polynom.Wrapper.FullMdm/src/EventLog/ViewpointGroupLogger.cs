/*
 * Wraps each change to a viewpoint property group so that the change runs first and its outcome
 * then goes to the event log. The changes covered are property edits, deleting, moving, creating,
 * copying, concept and formula appointment, and recursive evaluation. On success an event record
 * is written; if the action throws, an error record ending with the exception message is written
 * and the same exception is rethrown. Most methods read names and the catalog reference id before
 * the action runs, so the records describe the group as it was beforehand. Every record carries
 * the id of the reference that owns the group's viewpoint catalog, except that creation uses the
 * reference passed in. Both multi-classification hooks do nothing.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

/// <summary>
/// Класс используется для логирования действий с группами свойств точек обзора
/// </summary>
public class ViewpointGroupLogger : BaseGroupLogger
{
	/// <summary>
	/// Sink for every record; the methods only call AddEventRecord and AddErrorRecord on it.
	/// </summary>
	private readonly EventLogger _logger;

	public ViewpointGroupLogger(EventLogger logger) =>
		_logger = logger;


	/// <summary>
	/// Requires the group's BaseCatalog to be a viewpoint catalog, otherwise the cast throws;
	/// callers invoke this before their try block, so such a failure writes no error record.
	/// </summary>
	private static Guid GetReferenceId(IBaseGroup baseGroup) => ((IViewpointCatalog)baseGroup.BaseCatalog).Reference.Id;

	public override void LogPropertyEditing<TValue, TCatalogNode>(
		Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode,
		string displayPropertyName, TValue oldValue, TValue newValue)
	{
		// The name is read before the action, so an edit that renames the node still logs the old
		// name; the node must also implement IBaseGroup for the cast below.
		var catalogNodeName = catalogNode.Name;
		var referenceId = GetReferenceId((IBaseGroup)catalogNode);

		try
		{
			// The success record is written only after the action returns; if it throws, control
			// jumps to the catch and no success record exists.
			propertyEditingAction(catalogNode, oldValue, newValue);
			// Arguments are ordered as property name, node name, old value, new value; a null
			// value becomes a null entry through ?.ToString().
			_logger.AddEventRecord(
				EventKind.ChangePropertyValue,
				new[] { displayPropertyName, catalogNodeName, oldValue?.ToString(), newValue?.ToString() },
				catalogNode.ObjectId, catalogNode.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			// Same arguments as the success record, with ex.Message appended as the last entry.
			_logger.AddErrorRecord(
				EventKind.ErrorWhileChangePropertyValue,
				new[] { displayPropertyName, catalogNodeName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
				catalogNode.ObjectId, catalogNode.TypeId, referenceId);
			// A bare throw keeps the original stack trace, so this method only records the failure
			// and does not handle it.
			throw;
		}
	}

	/// <summary>
	/// Same flow as LogPropertyEditing, but the old and new values reach only the action and never
	/// the record, which holds just the property and node names.
	/// </summary>
	public override void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(
		Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode,
		string displayPropertyName, TValue oldValue, TValue newValue)
	{
		var catalogNodeName = catalogNode.Name;
		var referenceId = GetReferenceId((IBaseGroup)catalogNode);

		try
		{
			propertyEditingAction(catalogNode, oldValue, newValue);
			_logger.AddEventRecord(
				EventKind.ChangePropertyValueWithoutValues,
				new[] { displayPropertyName, catalogNodeName },
				catalogNode.ObjectId, catalogNode.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(
				EventKind.ErrorWhileChangePropertyValueWithoutValues,
				new[] { displayPropertyName, catalogNodeName, ex.Message },
				catalogNode.ObjectId, catalogNode.TypeId, referenceId);
			throw;
		}
	}

	public override void LogDeleting(Action deletingAction, IBaseGroup baseGroup)
	{
		// Name and reference id are read before the delete runs; the ids are read from the same
		// object after it.
		var catalogNodeName = baseGroup.Name;
		var referenceId = GetReferenceId(baseGroup);
		try
		{
			deletingAction();
			_logger.AddEventRecord(
				EventKind.Delete,
				new[] { catalogNodeName },
				baseGroup.ObjectId, baseGroup.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(
				EventKind.ErrorWhileDelete,
				new[] { catalogNodeName, ex.Message },
				baseGroup.ObjectId, baseGroup.TypeId, referenceId);
			throw;
		}
	}

	/// <summary>
	/// Parent names come from the caller rather than from the node, so the record shows whatever
	/// the caller resolved before the move.
	/// </summary>
	public override void LogMoving<TCatalogNode>(Action<TCatalogNode> action, TCatalogNode catalogNode,
		string oldParentName, string newParentName)
	{
		var catalogNodeName = catalogNode.Name;
		var referenceId = GetReferenceId((IBaseGroup)catalogNode);
		try
		{
			action(catalogNode);
			_logger.AddEventRecord(
				EventKind.Move,
				new[] { catalogNodeName, oldParentName, newParentName },
				catalogNode.ObjectId, catalogNode.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(
				EventKind.ErrorWhileMove,
				new[] { catalogNodeName, oldParentName, newParentName, ex.Message },
				catalogNode.ObjectId, catalogNode.TypeId, referenceId);
			throw;
		}
	}

	/// <summary>
	/// The reference is passed in because no group exists yet to derive it from; the success record
	/// uses the new node's ids and name.
	/// </summary>
	public override TCatalogNode LogCreating<TCatalogNode>(Func<TCatalogNode> creatingFunc, IReference reference)
	{
		try
		{
			var created = creatingFunc();
			_logger.AddEventRecord(EventKind.Create, new[] { created.Name },
				created.ObjectId, created.TypeId, reference.Id);
			return created;
		}
		catch (Exception ex)
		{
			// On failure nothing was created, so the object and type ids are written as 0 and only
			// the message is recorded.
			_logger.AddErrorRecord(EventKind.ErrorWhileCreate, new[] { ex.Message },
				0, 0, reference.Id);
			throw;
		}
	}

	/// <summary>
	/// The reference id comes from the source group; the success record carries the copy's ids with
	/// both names (source first), while the error record carries the source's ids.
	/// </summary>
	public override IBaseGroup LogCopying(Func<IBaseGroup, IBaseGroup> copyingFunc, IBaseGroup baseGroup)
	{
		var referenceId = GetReferenceId(baseGroup);
		try
		{
			var created = copyingFunc(baseGroup);
			_logger.AddEventRecord(EventKind.Copy,
				new[] { baseGroup.Name, created.Name },
				created.ObjectId, created.TypeId, referenceId);
			return created;
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(
				EventKind.ErrorWhileCopy,
				new[] { baseGroup.Name, ex.Message },
				baseGroup.ObjectId, baseGroup.TypeId, referenceId);
			throw;
		}
	}

	/// <summary>
	/// The action is not invoked and null is returned, so nothing runs or is logged for viewpoints.
	/// </summary>
	public override IMultiCatalogedItem LogMultiClassificationElementAdding(
		Func<IMultiCatalogedItem> action, IMultiGroup multiGroup,
		IGroupPropertyOwner groupPropertyOwner)
	{
		// Для точек обзора ничего не делается при добавлении элементов мульти классификации
		return null;
	}

	/// <summary>
	/// The action is not invoked here either.
	/// </summary>
	public override void LogMultiClassificationElementRemoving(Action action, IMultiGroup multiGroup,
		IGroupPropertyOwner groupPropertyOwner)
	{
		// Для точек обзора ничего не делается удалении элементов мульти классификации
	}

	/// <summary>
	/// Viewpoint-specific operation outside the base class; the record lists the group name first
	/// and then the concept name.
	/// </summary>
	public void LogAddAppointedConcept(Action action, IViewpointGroup viewpointGroup, IConcept concept)
	{
		var viewpointGroupName = viewpointGroup.Name;
		var conceptName = concept.Name;
		var referenceId = GetReferenceId(viewpointGroup);
		try
		{
			action();
			_logger.AddEventRecord(EventKind.AddAppointedConcept, new[] { viewpointGroupName, conceptName },
				viewpointGroup.ObjectId, viewpointGroup.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhileAddAppointedConcept,
				new[] { viewpointGroupName, conceptName, ex.Message },
				viewpointGroup.ObjectId, viewpointGroup.TypeId, referenceId);
			throw;
		}
	}

	public bool LogRemoveAppointedConcept(Func<bool> func, IViewpointGroup viewpointGroup, IConcept concept)
	{
		var viewpointGroupName = viewpointGroup.Name;
		var conceptName = concept.Name;
		var referenceId = GetReferenceId(viewpointGroup);
		try
		{
			// A false result is returned with no record at all; only true writes
			// RemoveAppointedConcept, while an exception still writes the error record.
			var result = func();
			if (result)
				_logger.AddEventRecord(EventKind.RemoveAppointedConcept,
					new[] { viewpointGroupName, conceptName },
					viewpointGroup.ObjectId, viewpointGroup.TypeId, referenceId);
			return result;
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhileRemoveAppointedConcept,
				new[] { viewpointGroupName, conceptName, ex.Message },
				viewpointGroup.ObjectId, viewpointGroup.TypeId, referenceId);
			throw;
		}
	}

	/// <summary>
	/// Unlike adding and removing, the record lists the concept name before the group name,
	/// followed by the property name and both values.
	/// </summary>
	public void LogAppointedConceptPropertyChanging(Action action, IViewpointGroup viewpointGroup,
		IConcept concept, string propertyName, object? oldValue, object? newValue)
	{
		var viewpointGroupName = viewpointGroup.Name;
		var conceptName = concept.Name;
		var referenceId = GetReferenceId(viewpointGroup);
		try
		{
			action();
			_logger.AddEventRecord(
				EventKind.ChangeAppointedConceptProperty,
				new[] { conceptName, viewpointGroupName, propertyName, oldValue?.ToString(), newValue?.ToString() },
				viewpointGroup.ObjectId, viewpointGroup.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(
				EventKind.ErrorWhileChangeAppointedConceptProperty,
				new[] { conceptName, viewpointGroupName, propertyName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
				viewpointGroup.ObjectId, viewpointGroup.TypeId, referenceId);
			throw;
		}
	}

	public override void LogRecursivePropertiesEvaluating(Action action, IBaseGroup baseGroup)
	{
		var baseGroupName = baseGroup.Name;
		var referenceId = GetReferenceId(baseGroup);
		// The begin record is written outside the try, so it appears even when the action fails; a
		// failed run leaves begin followed by an error record, with no end record.
		_logger.AddEventRecord(EventKind.RecursivePropertyEvaluationBegin, new[] { baseGroupName },
			baseGroup.ObjectId, baseGroup.TypeId, referenceId);
		try
		{
			action();
			_logger.AddEventRecord(EventKind.RecursivePropertyEvaluationEnd, new[] { baseGroupName },
				baseGroup.ObjectId, baseGroup.TypeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhileRecursivePropertyEvaluation,
				new[] { baseGroupName, ex.Message },
				baseGroup.ObjectId, baseGroup.TypeId, referenceId);
			throw;
		}
	}

	/// <summary>
	/// All names and ids are captured up front, and the viewpoint group itself is passed to
	/// addingFunc as the formula appointer.
	/// </summary>
	public IAppointedFormula LogAddingAppointedFormula(
		Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
		IFormulaTargetQualifier formulaTargetQualifier,
		IViewpointGroup viewpointGroup, IFormula formula)
	{
		var viewpointGroupName = viewpointGroup.Name;
		var displayName = formulaTargetQualifier.DisplayName;
		var contractName = formulaTargetQualifier.Contract.Name;
		var wrapperId = viewpointGroup.ObjectId;
		var typeId = viewpointGroup.TypeId;
		var referenceId = GetReferenceId(viewpointGroup);
		var formulaName = formula.Name;

		try
		{
			var added = addingFunc(formulaTargetQualifier, viewpointGroup, formula);
			// The record holds the group name, formula name, qualifier display name and contract
			// name; the newly added formula is returned to the caller.
			_logger.AddEventRecord(EventKind.AddFormula,
				new[] { viewpointGroupName, formulaName, displayName, contractName }, wrapperId, typeId, referenceId);
			return added;
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhileAddFormula,
				new[] { viewpointGroupName, formulaName, displayName, contractName, ex.Message },
				wrapperId, typeId, referenceId);
			throw;
		}
	}

	/// <summary>
	/// Mirrors LogAddingAppointedFormula with the same captured values and record layout, but has
	/// no result to return.
	/// </summary>
	public void LogRemovingAppointedFormula(
		Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
		IFormulaTargetQualifier formulaTargetQualifier,
		IViewpointGroup viewpointGroup, IFormula formula)
	{
		var viewpointGroupName = viewpointGroup.Name;
		var displayName = formulaTargetQualifier.DisplayName;
		var contractName = formulaTargetQualifier.Contract.Name;
		var wrapperId = viewpointGroup.ObjectId;
		var typeId = viewpointGroup.TypeId;
		var referenceId = GetReferenceId(viewpointGroup);
		var formulaName = formula.Name;

		try
		{
			removingAction(formulaTargetQualifier, viewpointGroup, formula);
			_logger.AddEventRecord(EventKind.RemoveFormula,
				new[] { viewpointGroupName, formulaName, displayName, contractName }, wrapperId, typeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhileRemoveFormula,
				new[] { viewpointGroupName, formulaName, displayName, contractName, ex.Message },
				wrapperId, typeId, referenceId);
			throw;
		}
	}

	public void LogChangingAppointedFormula(
		Action<IAppointedFormula, IFormula> changingAction, IAppointedFormula appointedFormula,
		IViewpointGroup viewpointGroup, IFormula oldFormula, IFormula newFormula)
	{
		var viewpointGroupName = viewpointGroup.Name;
		// The qualifier is read from the appointed formula before the change, so its display and
		// contract names reflect the state before changingAction runs.
		var formulaTargetQualifier = appointedFormula.FormulaTargetQualifier;
		var displayName = formulaTargetQualifier.DisplayName;
		var contractName = formulaTargetQualifier.Contract.Name;
		var wrapperId = viewpointGroup.ObjectId;
		var typeId = viewpointGroup.TypeId;
		var referenceId = GetReferenceId(viewpointGroup);
		var oldFormulaName = oldFormula.Name;
		var newFormulaName = newFormula.Name;

		try
		{
			// oldFormula serves only for its name in the record; the action receives just the
			// appointed formula and the replacement.
			changingAction(appointedFormula, newFormula);
			_logger.AddEventRecord(EventKind.ChangeFormula, new[]
			{
				viewpointGroupName, displayName, contractName, oldFormulaName, newFormulaName
			}, wrapperId, typeId, referenceId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhileChangeFormula,
				new[] { viewpointGroupName, displayName, contractName, oldFormulaName, newFormulaName, ex.Message },
				wrapperId, typeId, referenceId);
			throw;
		}
	}
}
