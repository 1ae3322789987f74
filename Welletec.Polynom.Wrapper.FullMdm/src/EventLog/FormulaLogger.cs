/*
 * Logs operations on formulas, each passed in as a delegate, to the injected EventLogger. The
 * operation runs first and a success record follows; any exception from the try block produces an
 * error record with its message and is then rethrown. The formula's name and ids are obtained by
 * casting the IFormula to IAbleToHaveChangeableName and IIdentificable, so a formula object must
 * implement both. The evaluation method differs in that it writes a start record before the action
 * as well as a completion record after it.
 */
using System;

using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class FormulaLogger
{
	private readonly EventLogger _logger;

	public FormulaLogger(EventLogger logger)
	{
		_logger = logger;
	}

	/// <summary>
	/// propertyEditingAction receives only the formula and newValue; oldValue serves the record
	/// alone. For example, editing a value from 3 to 5 applies 5 and records the strings "3" and
	/// "5".
	/// </summary>
	public void LogPropertyEditing<TValue>(Action<IFormula, TValue> propertyEditingAction,
		IFormula formula, string displayPropertyName, TValue oldValue, TValue newValue)
	{
		// The name is captured before the edit, so renaming a formula logs its previous name.
		string name = ((IAbleToHaveChangeableName)formula).Name;
		Guid parentId = Guid.Empty;
		try
		{
			propertyEditingAction(formula, newValue);
			_logger.AddEventRecord(EventKind.FormulaPropertyEditing,
				new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString() },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaPropertyEditing,
				new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString(), ex.Message },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
			throw;
		}
	}

	/// <summary>
	/// Takes no old value at all; the record names the property and the formula but omits the
	/// values.
	/// </summary>
	public void LogPropertyEditingWithoutValues<TValue>(Action<IFormula, TValue> propertyEditingAction,
		IFormula formula, string displayPropertyName, TValue newValue)
	{
		string name = ((IAbleToHaveChangeableName)formula).Name;
		Guid parentId = Guid.Empty;
		try
		{
			propertyEditingAction(formula, newValue);
			_logger.AddEventRecord(EventKind.FormulaPropertyEditingWithoutValues,
				new[] { displayPropertyName, name },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaPropertyEditingWithoutValues,
				new[] { displayPropertyName, name, ex.Message },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
			throw;
		}
	}

	public void LogDeleting(Action deletingAction, IFormula formula)
	{
		// This cast runs before the try, so a formula lacking IAbleToHaveChangeableName throws
		// with no error record. Capturing the name first also keeps it available after the formula
		// is deleted.
		string name = ((IAbleToHaveChangeableName)formula).Name;
		Guid parentId = Guid.Empty;
		try
		{
			deletingAction();
			_logger.AddEventRecord(EventKind.FormulaDeleting,
				new[] { name },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaDeleting,
				new[] { name, ex.Message },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
			throw;
		}
	}

	/// <summary>
	/// The parent names are caller-supplied strings and are recorded as given; the action itself
	/// receives only the formula.
	/// </summary>
	public void LogMoving(Action<IFormula> action,
		IFormula formula, string oldParentName, string newParentName)
	{
		string name = ((IAbleToHaveChangeableName)formula).Name;
		Guid parentId = Guid.Empty;
		try
		{
			action(formula);
			_logger.AddEventRecord(EventKind.FormulaMoving,
				new[] { name, oldParentName, newParentName },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaMoving,
				new[] { name, oldParentName, newParentName, ex.Message },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, parentId);
			throw;
		}
	}

	public IFormula LogCreating(Func<IFormula> creatingFunc)
	{
		try
		{
			var result = creatingFunc();
			_logger.AddEventRecord(EventKind.FormulaCreating,
				new[] { ((IAbleToHaveChangeableName)result).Name },
				((IIdentificable)result).ObjectId, ((IIdentificable)result).TypeId, Guid.Empty);
			return result;
		}
		catch (Exception ex)
		{
			// No formula exists when creation fails, so the error record carries zero ids and only
			// the exception message.
			_logger.AddErrorRecord(EventKind.ErrorWhenFormulaCreating,
				new[] { ex.Message },
				0, 0, Guid.Empty);
			throw;
		}
	}

	/// <summary>
	/// The start record is written before the action. A failing run therefore leaves a start record
	/// followed by an error record, and a successful run leaves a start and completed pair. The
	/// completed record is written only after action returns.
	/// </summary>
	public void LogFormulaEvaluationForAllAsync(Action action, IFormula formula)
	{
		string formulaName = ((IAbleToHaveChangeableName)formula).Name;
		try
		{
			_logger.AddEventRecord(EventKind.FormulaForAllEvaluationStarted, new[] { formulaName },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, Guid.Empty);
			action();
			_logger.AddEventRecord(EventKind.FormulaForAllEvaluationCompleted, new[] { formulaName },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, Guid.Empty);
		}
		catch (Exception ex)
		{
			_logger.AddErrorRecord(EventKind.FormulaForAllEvaluationError, new[] { formulaName, ex.Message },
				((IIdentificable)formula).ObjectId, ((IIdentificable)formula).TypeId, Guid.Empty);
			throw;
		}
	}
}
