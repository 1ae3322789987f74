/*
 * Routes adding, removing and changing formula appointments to the event logger that matches the
 * runtime kind of the appointer, fetched from the shared EventLoggersSource. Each method receives
 * the real operation as a delegate and passes it on, so the chosen logger runs it and writes the
 * record; this class never writes records itself. Appointers of any other kind, including null,
 * fall to the default branch, where the delegate runs with no record at all. Cases are tested top
 * to bottom, so an object implementing several of these interfaces goes to the first listed match.
 */
using System;

using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class FormulaAppointerLogger
{
	/// <summary>
	/// Supplies the per-kind loggers; its properties are read on every call, so each call uses
	/// whatever logger instances the source exposes at that moment.
	/// </summary>
	private readonly EventLoggersSource _source;

	public FormulaAppointerLogger(EventLoggersSource source)
	{
		_source = source;
	}

	/// <summary>
	/// Returns the appointed formula produced by addingFunc, either through the matched logger or,
	/// in the default branch, straight from addingFunc.
	/// </summary>
	public IAppointedFormula LogAddingAppointedFormula(Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
		IFormulaTargetQualifier formulaTargetQualifier, IFormulaAppointer formulaAppointer, IFormula formula)
	{
		// Type patterns bind the appointer as its narrower interface, so each specific logger
		// receives a typed appointer; a null appointer matches none of them.
		switch (formulaAppointer)
		{
			case ICatalog catalog:
				return _source.CatalogLogger.LogAddingAppointedFormula(addingFunc, formulaTargetQualifier, catalog, formula);
			case IGroup group:
				return _source.GroupLogger.LogAddingAppointedFormula(addingFunc, formulaTargetQualifier, group, formula);
			case IDocumentCatalog documentCatalog:
				return _source.DocumentCatalogLogger.LogAddingAppointedFormula(addingFunc, formulaTargetQualifier, documentCatalog, formula);
			case IDocumentGroup documentGroup:
				return _source.DocumentGroupLogger.LogAddingAppointedFormula(addingFunc, formulaTargetQualifier, documentGroup, formula);
			case IViewpointCatalog viewpointCatalog:
				return _source.ViewpointCatalogLogger.LogAddingAppointedFormula(addingFunc, formulaTargetQualifier, viewpointCatalog, formula);
			case IViewpointGroup viewpointGroup:
				return _source.ViewpointGroupLogger.LogAddingAppointedFormula(addingFunc, formulaTargetQualifier, viewpointGroup, formula);
			// Unrecognised appointer kinds still have the operation performed, just without any
			// event record.
			default:
				return addingFunc(formulaTargetQualifier, formulaAppointer, formula);
		}
	}

	/// <summary>
	/// Uses the same dispatch and case order as adding, so an appointer goes to the same logger for
	/// removal as it did for addition.
	/// </summary>
	public void LogRemovingAppointedFormula(Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
		IFormulaTargetQualifier formulaTargetQualifier, IFormulaAppointer formulaAppointer, IFormula formula)
	{
		switch (formulaAppointer)
		{
			case ICatalog catalog:
				_source.CatalogLogger.LogRemovingAppointedFormula(removingAction, formulaTargetQualifier, catalog, formula);
				break;
			case IGroup group:
				_source.GroupLogger.LogRemovingAppointedFormula(removingAction, formulaTargetQualifier, group, formula);
				break;
			case IDocumentCatalog documentCatalog:
				_source.DocumentCatalogLogger.LogRemovingAppointedFormula(removingAction, formulaTargetQualifier, documentCatalog, formula);
				break;
			case IDocumentGroup documentGroup:
				_source.DocumentGroupLogger.LogRemovingAppointedFormula(removingAction, formulaTargetQualifier, documentGroup, formula);
				break;
			case IViewpointCatalog viewpointCatalog:
				_source.ViewpointCatalogLogger.LogRemovingAppointedFormula(removingAction, formulaTargetQualifier, viewpointCatalog, formula);
				break;
			case IViewpointGroup viewpointGroup:
				_source.ViewpointGroupLogger.LogRemovingAppointedFormula(removingAction, formulaTargetQualifier, viewpointGroup, formula);
				break;
			default:
				removingAction(formulaTargetQualifier, formulaAppointer, formula);
				break;
		}
	}

	/// <summary>
	/// The appointer is not a parameter here; it is read from the appointed formula, so a null
	/// appointedFormula throws before any branch runs.
	/// </summary>
	public void LogChangingAppointedFormula(Action<IAppointedFormula, IFormula> changingAction, IAppointedFormula appointedFormula,
		IFormula oldFormula, IFormula newFormula)
	{
		var formulaAppointer = appointedFormula.FormulaAppointer;
		switch (formulaAppointer)
		{
			case ICatalog catalog:
				_source.CatalogLogger.LogChangingAppointedFormula(changingAction, appointedFormula, catalog, oldFormula, newFormula);
				break;
			case IGroup group:
				_source.GroupLogger.LogChangingAppointedFormula(changingAction, appointedFormula, group, oldFormula, newFormula);
				break;
			case IDocumentCatalog documentCatalog:
				_source.DocumentCatalogLogger.LogChangingAppointedFormula(changingAction, appointedFormula, documentCatalog, oldFormula, newFormula);
				break;
			case IDocumentGroup documentGroup:
				_source.DocumentGroupLogger.LogChangingAppointedFormula(changingAction, appointedFormula, documentGroup, oldFormula, newFormula);
				break;
			case IViewpointCatalog viewpointCatalog:
				_source.ViewpointCatalogLogger.LogChangingAppointedFormula(changingAction, appointedFormula, viewpointCatalog, oldFormula, newFormula);
				break;
			case IViewpointGroup viewpointGroup:
				_source.ViewpointGroupLogger.LogChangingAppointedFormula(changingAction, appointedFormula, viewpointGroup, oldFormula, newFormula);
				break;
			default:
				// Without a logger, oldFormula goes unused, because changingAction only takes the
				// appointed formula and newFormula.
				changingAction(appointedFormula, newFormula);
				break;
		}
	}
}
