/*
 * Routes property-owner change operations to a logger chosen by the owner's type, and formats the
 * text parts of the log messages. Each instance method tests the owner against interfaces in a
 * fixed order. It then hands the caller's action, with the old and new state, to the matching
 * logger from the shared EventLoggersSource. When nothing matches, the action runs directly and no
 * record is written. The static LogPropertyValueChanging runs a value change inside a try/catch.
 * It writes an event record after success, or an error record with the exception message before
 * rethrowing. It builds its parameters from the static contract, display-name and value
 * formatters.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
	/// <summary>
	/// An owner that implements several of the tested interfaces is routed to the first match.
	/// Reordering the checks in any method changes which logger records its events.
	/// </summary>
	public class PropertyOwnerLogger
	{
		#region Fields

		/// <summary>
		/// Supplies the typed loggers (element, document, viewpoint, file, group, link instance,
		/// concept, link definition) that every routing method delegates to.
		/// </summary>
		private readonly EventLoggersSource _loggersSource;

		#endregion

		#region Constructors

		/// <summary>
		/// The source is stored as given. Every routing branch except the final fallback
		/// dereferences it.
		/// </summary>
		public PropertyOwnerLogger(EventLoggersSource loggersSource)
		{
			_loggersSource = loggersSource;
		}

		#endregion

		#region Public

		/// <summary>
		/// Beyond the six owner kinds shared with the other methods, this one also routes concept
		/// property sources and simple conditions. In the fallback, only the new value and unit
		/// reach the action, and the old ones are dropped unlogged.
		/// </summary>
		public void LogPropertyValueChanging(
			Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
			IPropertyValueOwner valueOwner,
			IPropertyQualifier propertyQualifier,
			IPropertyValueProxy oldValue,
			IMeasureUnit oldMeasureUnit,
			IPropertyValueProxy newValue,
			IMeasureUnit newMeasureUnit)
		{
			if (valueOwner is IElement element)
			{
				_loggersSource.ElementLogger.LogPropertyValueChanging(
					changingAction,
					element,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is IDocument document)
			{
				_loggersSource.DocumentLogger.LogPropertyValueChanging(
					changingAction,
					document,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is IViewpoint viewpoint)
			{
				_loggersSource.ViewpointLogger.LogPropertyValueChanging(
					changingAction,
					viewpoint,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is IFile file)
			{
				_loggersSource.FileLogger.LogPropertyValueChanging(
					changingAction,
					file,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is IGroup group)
			{
				_loggersSource.GroupLogger.LogPropertyValueChanging(
					changingAction,
					group,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is ILinkInstance linkInstance)
			{
				_loggersSource.LinkInstanceLogger.LogPropertyValueChanging(
					changingAction,
					linkInstance,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is IConceptPropertySource conceptPropertySource)
			{
				// A concept property source is logged as a change of its default value, through
				// the concept logger rather than an owner logger.
				_loggersSource.ConceptLogger.LogConceptPropertySourceDefaultValueChanging(
					changingAction,
					conceptPropertySource,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else if (valueOwner is ISimpleCondition simpleCondition)
			{
				// A simple condition is logged by the link definition logger as a change to a link
				// definition end scope.
				_loggersSource.LinkDefinitionLogger.LogLinkDefinitionEndScopeChangingPropertyValue(
					changingAction,
					simpleCondition,
					propertyQualifier,
					oldValue,
					oldMeasureUnit,
					newValue,
					newMeasureUnit);
			}
			else
			{
				// Unrecognised owners still get the change applied, so callers can pass any owner
				// without losing the update.
				changingAction(
					valueOwner,
					propertyQualifier,
					newValue,
					newMeasureUnit);
			}
		}

		/// <summary>
		/// Covers only the six owner kinds. A concept property source or simple condition reaches
		/// the fallback here, unlike in LogPropertyValueChanging.
		/// </summary>
		public void LogPropertyValueEvaluating(
			Action evaluatingAction,
			IConceptualProperty property,
			IPropertyValueOwner valueOwner)
		{
			if (valueOwner is IElement element)
			{
				_loggersSource.ElementLogger.LogPropertyValueEvaluating(evaluatingAction, property, element);
			}
			else if (valueOwner is IDocument document)
			{
				_loggersSource.DocumentLogger.LogPropertyValueEvaluating(evaluatingAction, property, document);
			}
			else if (valueOwner is IViewpoint viewpoint)
			{
				_loggersSource.ViewpointLogger.LogPropertyValueEvaluating(evaluatingAction, property, viewpoint);
			}
			else if (valueOwner is IFile file)
			{
				_loggersSource.FileLogger.LogPropertyValueEvaluating(evaluatingAction, property, file);
			}
			else if (valueOwner is IGroup group)
			{
				_loggersSource.GroupLogger.LogPropertyValueEvaluating(evaluatingAction, property, group);
			}
			else if (valueOwner is ILinkInstance linkInstance)
			{
				_loggersSource.LinkInstanceLogger.LogPropertyValueEvaluating(evaluatingAction, property, linkInstance);
			}
			else
			{
				// Evaluation still happens for unrecognised owners, just without any log entry.
				evaluatingAction();
			}
		}

		/// <summary>
		/// Here ILinkInstance is tested before IGroup, the reverse of the value-changing and
		/// evaluating methods. This matters only for an owner implementing both.
		/// </summary>
		public void LogSettingFormulaToProperty(
			Action<IPropertyOwner, IContractPropertySource, IFormula> settingAction,
			IPropertyOwner propertyOwner,
			IContractPropertySource contractPropertySource,
			IFormula oldFormula,
			IFormula newFormula)
		{
			if (propertyOwner is IElement element)
			{
				_loggersSource.ElementLogger.LogSettingFormulaToProperty(
					settingAction,
					element,
					contractPropertySource,
					oldFormula,
					newFormula);
			}
			else if (propertyOwner is IDocument document)
			{
				_loggersSource.DocumentLogger.LogSettingFormulaToProperty(
					settingAction,
					document,
					contractPropertySource,
					oldFormula,
					newFormula);
			}
			else if (propertyOwner is IViewpoint viewpoint)
			{
				_loggersSource.ViewpointLogger.LogSettingFormulaToProperty(
					settingAction,
					viewpoint,
					contractPropertySource,
					oldFormula,
					newFormula);
			}
			else if (propertyOwner is IFile file)
			{
				_loggersSource.FileLogger.LogSettingFormulaToProperty(
					settingAction,
					file,
					contractPropertySource,
					oldFormula,
					newFormula);
			}
			else if (propertyOwner is ILinkInstance linkInstance)
			{
				_loggersSource.LinkInstanceLogger.LogSettingFormulaToProperty(
					settingAction,
					linkInstance,
					contractPropertySource,
					oldFormula,
					newFormula);
			}
			else if (propertyOwner is IGroup group)
			{
				_loggersSource.GroupLogger.LogSettingFormulaToProperty(
					settingAction,
					group,
					contractPropertySource,
					oldFormula,
					newFormula);
			}
			else
			{
				// Only the new formula is passed on. The old formula is used by the typed loggers
				// alone.
				settingAction(propertyOwner, contractPropertySource, newFormula);
			}
		}

		/// <summary>
		/// Routes in the same order as LogSettingFormulaToProperty, with a flag in place of a
		/// formula.
		/// </summary>
		public void LogSettingUsePropertyValueForEvaluationOfProperty(
			Action<IPropertyOwner, IContractPropertySource, bool> settingAction,
			IPropertyOwner propertyOwner,
			IContractPropertySource contractPropertySource,
			bool oldUsePropertyValue,
			bool newUsePropertyValue)
		{
			if (propertyOwner is IElement element)
			{
				_loggersSource.ElementLogger.LogSettingUsePropertyValueForEvaluationOfProperty(
					settingAction,
					element,
					contractPropertySource,
					oldUsePropertyValue,
					newUsePropertyValue);
			}
			else if (propertyOwner is IDocument document)
			{
				_loggersSource.DocumentLogger.LogSettingUsePropertyValueForEvaluationOfProperty(
					settingAction,
					document,
					contractPropertySource,
					oldUsePropertyValue,
					newUsePropertyValue);
			}
			else if (propertyOwner is IViewpoint viewpoint)
			{
				_loggersSource.ViewpointLogger.LogSettingUsePropertyValueForEvaluationOfProperty(
					settingAction,
					viewpoint,
					contractPropertySource,
					oldUsePropertyValue,
					newUsePropertyValue);
			}
			else if (propertyOwner is IFile file)
			{
				_loggersSource.FileLogger.LogSettingUsePropertyValueForEvaluationOfProperty(
					settingAction,
					file,
					contractPropertySource,
					oldUsePropertyValue,
					newUsePropertyValue);
			}
			else if (propertyOwner is ILinkInstance linkInstance)
			{
				_loggersSource.LinkInstanceLogger.LogSettingUsePropertyValueForEvaluationOfProperty(
					settingAction,
					linkInstance,
					contractPropertySource,
					oldUsePropertyValue,
					newUsePropertyValue);
			}
			else if (propertyOwner is IGroup group)
			{
				_loggersSource.GroupLogger.LogSettingUsePropertyValueForEvaluationOfProperty(
					settingAction,
					group,
					contractPropertySource,
					oldUsePropertyValue,
					newUsePropertyValue);
			}
			else
			{
				// The old flag is discarded and only the new one is applied.
				settingAction(propertyOwner, contractPropertySource, newUsePropertyValue);
			}
		}

		/// <summary>
		/// Returns whatever the chosen logger returns, which is expected to come from
		/// realizingFunc, so callers get the same realization with or without logging.
		/// </summary>
		public IContractRealization LogRealizingOwnContract(
			Func<IPropertyOwner, IContract, IContractRealization> realizingFunc,
			IPropertyOwner propertyOwner,
			IContract contract)
		{
			if (propertyOwner is IElement element)
			{
				return _loggersSource.ElementLogger.LogRealizingOwnContract(realizingFunc, element, contract);
			}

			if (propertyOwner is IDocument document)
			{
				return _loggersSource.DocumentLogger.LogRealizingOwnContract(realizingFunc, document, contract);
			}

			if (propertyOwner is IViewpoint viewpoint)
			{
				return _loggersSource.ViewpointLogger.LogRealizingOwnContract(realizingFunc, viewpoint, contract);
			}

			if (propertyOwner is IFile file)
			{
				return _loggersSource.FileLogger.LogRealizingOwnContract(realizingFunc, file, contract);
			}

			if (propertyOwner is ILinkInstance linkInstance)
			{
				return _loggersSource.LinkInstanceLogger.LogRealizingOwnContract(realizingFunc, linkInstance, contract);
			}

			if (propertyOwner is IGroup group)
			{
				return _loggersSource.GroupLogger.LogRealizingOwnContract(realizingFunc, group, contract);
			}

			// With no matching owner type, the realization is produced directly and unlogged.
			return realizingFunc(propertyOwner, contract);
		}

		/// <summary>
		/// The boolean result of the matched logger, or of the function itself, is passed straight
		/// back to the caller.
		/// </summary>
		public bool LogDerealizingOwnContract(
			Func<IPropertyOwner, IContract, bool> derealizingAction,
			IPropertyOwner propertyOwner,
			IContract contract)
		{
			if (propertyOwner is IElement element)
			{
				return _loggersSource.ElementLogger.LogDerealizingOwnContract(derealizingAction, element, contract);
			}

			if (propertyOwner is IDocument document)
			{
				return _loggersSource.DocumentLogger.LogDerealizingOwnContract(derealizingAction, document, contract);
			}

			if (propertyOwner is IViewpoint viewpoint)
			{
				return _loggersSource.ViewpointLogger.LogDerealizingOwnContract(derealizingAction, viewpoint, contract);
			}

			if (propertyOwner is IFile file)
			{
				return _loggersSource.FileLogger.LogDerealizingOwnContract(derealizingAction, file, contract);
			}

			if (propertyOwner is ILinkInstance linkInstance)
			{
				return _loggersSource.LinkInstanceLogger.LogDerealizingOwnContract(
					derealizingAction,
					linkInstance,
					contract);
			}

			if (propertyOwner is IGroup group)
			{
				return _loggersSource.GroupLogger.LogDerealizingOwnContract(derealizingAction, group, contract);
			}

			// Unlogged fallback that keeps the derealization result intact.
			return derealizingAction(propertyOwner, contract);
		}

		/// <summary>
		/// Routes like the contract methods. There is no old state, since the property is being
		/// added.
		/// </summary>
		public void LogAddDynamicProperty(
			Action<IPropertyOwner, IContractPropertySource> addDynamicPropertyAction,
			IPropertyOwner propertyOwner,
			IContractPropertySource contractPropertySource)
		{
			if (propertyOwner is IElement element)
			{
				_loggersSource.ElementLogger.LogAddDynamicProperty(
					addDynamicPropertyAction,
					element,
					contractPropertySource);
			}
			else if (propertyOwner is IDocument document)
			{
				_loggersSource.DocumentLogger.LogAddDynamicProperty(
					addDynamicPropertyAction,
					document,
					contractPropertySource);
			}
			else if (propertyOwner is IViewpoint viewpoint)
			{
				_loggersSource.ViewpointLogger.LogAddDynamicProperty(
					addDynamicPropertyAction, viewpoint, contractPropertySource);
			}
			else if (propertyOwner is IFile file)
			{
				_loggersSource.FileLogger.LogAddDynamicProperty(
					addDynamicPropertyAction,
					file,
					contractPropertySource);
			}
			else if (propertyOwner is ILinkInstance linkInstance)
			{
				_loggersSource.LinkInstanceLogger.LogAddDynamicProperty(
					addDynamicPropertyAction,
					linkInstance,
					contractPropertySource);
			}
			else if (propertyOwner is IGroup group)
			{
				_loggersSource.GroupLogger.LogAddDynamicProperty(
					addDynamicPropertyAction,
					group,
					contractPropertySource);
			}
			else
			{
				// Adds the property without a record when the owner kind is not one of the six
				// handled.
				addDynamicPropertyAction(propertyOwner, contractPropertySource);
			}
		}

		#endregion

		#region Static

		/// <summary>
		/// typedEventKinds needs at least four entries: [0] and [1] are the success and error kinds
		/// for loggable values, and [2] and [3] are those for values whose content is not logged.
		/// loggedObject supplies the object and type ids of every record. ownConcept names the
		/// contract when the qualifier carries none.
		/// </summary>
		public static void LogPropertyValueChanging(
			Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
			IPropertyValueOwner valueOwner,
			IPropertyQualifier propertyQualifier,
			IPropertyValueProxy oldValue,
			IMeasureUnit oldMeasureUnit,
			IPropertyValueProxy newValue,
			IMeasureUnit newMeasureUnit,
			Guid referenceId,
			string valueOwnerName,
			IIdentificable loggedObject,
			EventKind[] typedEventKinds,
			EventLogger logger,
			IConcept ownConcept = null,
			bool needPropertyDisplayNamePart = false,
			ICommonModelRegistry commonModelRegistry = null)
		{
			var contractPart = FormatContractPart(propertyQualifier, ownConcept);
			var propertyDisplayName = FormatPropertyDisplayName(propertyQualifier);
			var oldValuePart = FormatValuePart(oldValue, oldMeasureUnit, commonModelRegistry);
			var newValuePart = FormatValuePart(newValue, newMeasureUnit, commonModelRegistry);
			// Loggability is judged on the old value when present, otherwise on the new one. For
			// example, old null and new Picture gives false. Both null also gives false, so the
			// record is still written, just without value texts.
			var canLogPropertyValue = CanLogPropertyValue(oldValue ?? newValue);
			// When the value is loggable and its formatted text is unchanged, the change action
			// still runs but no record is written, so a change that differs only beyond the
			// formatted precision or in an unshown field is applied without a log entry.
			if (canLogPropertyValue && oldValuePart == newValuePart)
			{
				changingAction(valueOwner, propertyQualifier, newValue, newMeasureUnit);
				return;
			}

			EventKind eventKind_Initial;
			EventKind eventKind_Error;
			List<string> messageParameters;
			List<string> errorMessageParameters;
			if (canLogPropertyValue)
			{
				eventKind_Initial = typedEventKinds[0];
				eventKind_Error = typedEventKinds[1];
				// Success and error parameters are separate lists so that appending the exception
				// message in the catch affects only the error record.
				messageParameters =
				[
					contractPart,
					valueOwnerName,
					oldValuePart,
					newValuePart
				];
				errorMessageParameters =
				[
					contractPart,
					valueOwnerName,
					oldValuePart,
					newValuePart
				];
			}
			else
			{
				// Non-loggable values, such as binary or picture data, are recorded without their
				// value texts, leaving just the contract part and the owner name.
				eventKind_Initial = typedEventKinds[2];
				eventKind_Error = typedEventKinds[3];
				messageParameters =
				[
					contractPart,
					valueOwnerName
				];
				errorMessageParameters =
				[
					contractPart,
					valueOwnerName
				];
			}

			// Inserting at index 0 makes the display name the first message argument. For a
			// loggable change the order becomes displayName, contractPart, valueOwnerName,
			// oldValuePart, newValuePart.
			if (needPropertyDisplayNamePart)
			{
				messageParameters.Insert(0, propertyDisplayName);
				errorMessageParameters.Insert(0, propertyDisplayName);
			}

			try
			{
				changingAction(
					valueOwner,
					propertyQualifier,
					newValue,
					newMeasureUnit);
				// The success record is written only after the change returns, so a failed change
				// never leaves a success entry. An exception thrown by AddEventRecord itself also
				// lands in the catch and produces an error record.
				logger.AddEventRecord(
					eventKind_Initial,
					messageParameters.ToArray(),
					loggedObject.ObjectId,
					loggedObject.TypeId,
					referenceId);
			}
			catch (Exception exception)
			{
				errorMessageParameters.Add(exception.Message);
				logger.AddErrorRecord(
					eventKind_Error,
					errorMessageParameters.ToArray(),
					loggedObject.ObjectId,
					loggedObject.TypeId,
					referenceId);
				// A bare throw rethrows the original exception with its stack after the error
				// record is stored, so callers still see the failure.
				throw;
			}
		}

		/// <summary>
		/// Prefers the contract carried by a contract property source. It falls back to ownConcept
		/// when the qualifier is not such a source or its Contract is null.
		/// </summary>
		public static string FormatContractPart(IPropertyQualifier propertyQualifier, IConcept ownConcept)
		{
			var contractPropertySource = propertyQualifier as IContractPropertySource;
			var contract = contractPropertySource?.Contract ?? ownConcept;
			return FormatContractPart(contract);
		}

		/// <summary>
		/// Only concepts produce text. Other contracts and null give an empty string. The leading
		/// space lets the part be appended directly after preceding message text, e.g. `
		/// &lt;Concepts&gt; "Pump"`.
		/// </summary>
		public static string FormatContractPart(IContract contract)
		{
			var concept = contract as IConcept;
			if (concept == null)
			{
				return string.Empty;
			}

			return $" {StringResources.Concepts} \"{concept.Name}\"";
		}

		/// <summary>
		/// The qualifier must be either an IContractPropertySource or an IPropertyDefinition. Any
		/// other type makes the cast throw InvalidCastException.
		/// </summary>
		public static string FormatPropertyDisplayName(IPropertyQualifier propertyQualifier)
		{
			var contractPropertySource = propertyQualifier as IContractPropertySource;
			return contractPropertySource != null
				? contractPropertySource.DisplayName
				: ((IPropertyDefinition)propertyQualifier).Name;
		}

		/// <summary>
		/// Produces the text compared for change detection and shown in records. Null values become
		/// "&lt;Null&gt;", so a null-to-value change always differs and is logged.
		/// </summary>
		public static string FormatValuePart(
			IPropertyValueProxy value,
			IMeasureUnit measureUnit,
			ICommonModelRegistry commonModelRegistry)
		{
			// Yields " " plus the designation, e.g. " mm", or nothing when the unit is null or its
			// designation empty.
			var measureUnitPart = measureUnit != null
				? (!string.IsNullOrEmpty(measureUnit.Designation) ? " " + measureUnit.Designation : string.Empty)
				: string.Empty;
			string result;
			if (value != null)
			{
				// Assumes every Double-typed proxy is a DoublePropertyValueProxy. The cast throws
				// otherwise. Without a measure unit, doubles fall to the plain AsString branch.
				if (value.PropertyDefinitionType == PropertyDefinitionType.Double && measureUnit != null)
				{
					var doubleValue = (DoublePropertyValueProxy)value;
					var numericValue = doubleValue.Value;
					var minValue = doubleValue.MinValue;
					var maxValue = doubleValue.MaxValue;
					var lowerTolerance = doubleValue.LowerTolerance;
					var upperTolerance = doubleValue.UpperTolerance;
					// When the stored unit id differs from the requested unit, all five numbers
					// are treated as basic-unit values and converted. This keeps value, limits and
					// tolerances in one unit. For example, with a requested unit of millimetres
					// and a basic unit of metres, 0.5 becomes 500 and is shown as "500 mm".
					if (!doubleValue.MeasureUnitId.Equals(measureUnit.Identifier))
					{
						numericValue = measureUnit.ConvertFromBasicUnit(numericValue);
						minValue = measureUnit.ConvertFromBasicUnit(minValue);
						maxValue = measureUnit.ConvertFromBasicUnit(maxValue);
						lowerTolerance = measureUnit.ConvertFromBasicUnit(lowerTolerance);
						upperTolerance = measureUnit.ConvertFromBasicUnit(upperTolerance);
					}

					// A fresh proxy is built only to format the converted numbers with the
					// original format type and registry. The caller's proxy is left unchanged.
					result = new DoublePropertyValueProxy(
						doubleValue.FormatType,
						numericValue,
						minValue,
						maxValue,
						lowerTolerance,
						upperTolerance,
						commonModelRegistry).AsString() + measureUnitPart;
				}
				else
				{
					result = value.AsString() + measureUnitPart;
				}
			}
			else
			{
				result = "<Null>";
			}

			return result;
		}

		/// <summary>
		/// Decides whether value texts may appear in records. Picture, StaticFormula, ExternalFile
		/// and BinaryData return false, as does null. Every other type returns true.
		/// </summary>
		public static bool CanLogPropertyValue(IPropertyValueProxy value)
		{
			if (value == null)
			{
				return false;
			}

			switch (value.PropertyDefinitionType)
			{
				case PropertyDefinitionType.Picture:
				case PropertyDefinitionType.StaticFormula:
				case PropertyDefinitionType.ExternalFile:
				case PropertyDefinitionType.BinaryData:
					return false;
			}

			return true;
		}

		#endregion
	}
}
