/*
 * Wraps link-definition model operations so that each one leaves a trace in the event log. Most
 * public methods take the operation as a delegate together with the objects it touches. They read
 * names and ids, run the delegate, and write a success record to the shared EventLogger. If the
 * delegate throws, they write an error record that also carries the exception message, then
 * rethrow. Methods whose delegate returns bool write the success record only when it returns true.
 * Scope property value changes are handed to PropertyOwnerLogger.LogPropertyValueChanging instead
 * of being logged here.
 */
using System;
using System.Collections.Generic;

using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
	using Extensions = Welletec.Polynom.Wrapper.EventLogRecords.Extensions;
	/// <summary>
	/// Stateless apart from its two constructor dependencies, so one instance can serve any number
	/// of link definitions; all records go to the same logger.
	/// </summary>
	public class LinkDefinitionLogger
	{
		/// <summary>
		/// Receives every success record (AddEventRecord) and every error record (AddErrorRecord)
		/// written by this class.
		/// </summary>
		private readonly EventLogger _logger;

		/// <summary>
		/// Used only when scope property value changes are forwarded to
		/// PropertyOwnerLogger.LogPropertyValueChanging.
		/// </summary>
		private readonly ICommonModelRegistry _commonModelRegistry;

		/// <summary>
		/// Both dependencies are stored as given and shared by all later calls.
		/// </summary>
		public LinkDefinitionLogger(
			EventLogger logger,
			ICommonModelRegistry commonModelRegistry)
		{
			_logger = logger;
			_commonModelRegistry = commonModelRegistry;
		}

		#region LinkDefinition

		/// <summary>
		/// The definition exists only after creatingFunc returns, so the success record reads its
		/// name and ids from the returned object. The error record has no object to point at and
		/// passes 0 for both object id and type id.
		/// </summary>
		public ILinkDefinition LogCreating(Func<ILinkDefinition> creatingFunc)
		{
			try
			{
				var linkDefinition = creatingFunc();
				// Written only after creation succeeded, so a failed creation never leaves a
				// success record.
				_logger.AddEventRecord(Extensions.Model.EventKind.LinkDefCreating, new[] { linkDefinition.Name }, linkDefinition.ObjectId, linkDefinition.TypeId, Guid.Empty);
				return linkDefinition;
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(Extensions.Model.EventKind.LinkDefCreatingError, new[] { ex.Message }, 0, 0, Guid.Empty);
				// A bare rethrow keeps the original stack trace, so callers see the same failure
				// they would see without logging.
				throw;
			}
		}

		/// <summary>
		/// Runs a property edit on a link definition and logs the property display name, the
		/// definition name and both values as text. It is filed under the definition's object and
		/// type id.
		/// </summary>
		public void LogPropertyEditing<T>(
			Action<ILinkDefinition, T, T> propertyEditingAction,
			ILinkDefinition linkDefinition,
			string displayPropertyName,
			T oldValue,
			T newValue)
		{
			// Read before the edit runs, so if the edit renames the definition the record shows
			// the earlier name. For example, renaming "A" to "B" logs definition "A" with old "A"
			// and new "B".
			var linkDefinitionName = linkDefinition.Name;

			try
			{
				propertyEditingAction(linkDefinition, oldValue, newValue);

				// Values are turned to text with ?.ToString(), so a null value becomes a null
				// entry in the argument array rather than throwing.
				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefChangingPropertyValue,
					new[]
					{
						displayPropertyName,
						linkDefinitionName,
						oldValue?.ToString(),
						newValue?.ToString()
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				// Carries the same four arguments as the success record, plus the exception
				// message in fifth place, and uses the same ids.
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefChangingPropertyValueError,
					new[]
					{
						displayPropertyName,
						linkDefinitionName,
						oldValue?.ToString(),
						newValue?.ToString(),
						ex.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// Same flow as LogPropertyEditing, but the values only reach the edit delegate. The
		/// records carry just the property display name and the definition name.
		/// </summary>
		public void LogPropertyEditingWithoutValues<T>(
			Action<ILinkDefinition, T, T> propertyEditingAction,
			ILinkDefinition linkDefinition,
			string displayPropertyName,
			T oldValue,
			T newValue)
		{
			var linkDefinitionName = linkDefinition.Name;

			try
			{
				propertyEditingAction(linkDefinition, oldValue, newValue);

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefChangingPropertyValueWithoutValues,
					new[]
					{
						displayPropertyName,
						linkDefinitionName
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefChangingPropertyValueWithoutValuesError,
					new[]
					{
						displayPropertyName,
						linkDefinitionName,
						ex.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// The edit acts on the link definition end, but both records are filed under the owning
		/// definition's object and type id. The argument order is property name, end name,
		/// definition name, old value, new value.
		/// </summary>
		public void LogLinkDefEndPropertyEditing<T>(
			Action<ILinkDefinitionEnd, T, T> propertyEditingAction,
			ILinkDefinition linkDefinition,
			ILinkDefinitionEnd linkDefinitionEnd,
			string displayPropertyName,
			T oldValue,
			T newValue)
		{
			// Both names are captured before the edit, so renaming the end or definition is logged
			// with the names it had before.
			var linkDefinitionName = linkDefinition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;
			
			try
			{
				propertyEditingAction(linkDefinitionEnd, oldValue, newValue);

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefEndChangingPropertyValue,
					new[]
					{
						displayPropertyName,
						linkDefinitionEndName,
						linkDefinitionName,
						oldValue?.ToString(),
						newValue?.ToString()
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndChangingPropertyValueError,
					new[]
					{
						displayPropertyName,
						linkDefinitionEndName,
						linkDefinitionName,
						oldValue?.ToString(),
						newValue?.ToString(),
						ex.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// End-level counterpart of LogPropertyEditingWithoutValues. The records hold property
		/// name, end name and definition name, with no values.
		/// </summary>
		public void LogLinkDefEndPropertyEditingWithoutValues<T>(
			Action<ILinkDefinitionEnd, T, T> propertyEditingAction,
			ILinkDefinition linkDefinition,
			ILinkDefinitionEnd linkDefinitionEnd,
			string displayPropertyName,
			T oldValue,
			T newValue)
		{
			var linkDefinitionName = linkDefinition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;

			try
			{
				propertyEditingAction(linkDefinitionEnd, oldValue, newValue);

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefEndChangingPropertyValueWithoutValues,
					new[]
					{
						displayPropertyName,
						linkDefinitionEndName,
						linkDefinitionName
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndChangingPropertyValueWithoutValuesError,
					new[]
					{
						displayPropertyName,
						linkDefinitionEndName,
						linkDefinitionName,
						ex.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// The name is captured before deletingAction runs. ObjectId and TypeId are read from the
		/// same object afterwards, when the record is built.
		/// </summary>
		public void LogDeleting(
			Action deletingAction,
			ILinkDefinition linkDefinition)
		{
			var linkDefinitionName = linkDefinition.Name;

			try
			{
				deletingAction();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefRemoving,
					new[] { linkDefinitionName },
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefRemovingError,
					new[]
					{
						linkDefinitionName,
						ex.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// oldOwner may be null, giving a null entry in the arguments. newOwner is dereferenced
		/// directly, so a null newOwner throws before the try and nothing is logged.
		/// </summary>
		public void LogMoving(
			Action<ILinkDefinition, ILinkDefGroup, ILinkDefGroup> movingAction,
			ILinkDefinition linkDefinition,
			ILinkDefGroup oldOwner,
			ILinkDefGroup newOwner)
		{
			var linkDefinitionName = linkDefinition.Name;
			var oldOwnerName = oldOwner?.Name;
			var newOwnerName = newOwner.Name;

			try
			{
				movingAction(linkDefinition, oldOwner, newOwner);

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefMoving,
					new[]
					{
						linkDefinitionName,
						oldOwnerName,
						newOwnerName
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefMovingError,
					new[]
					{
						linkDefinitionName,
						oldOwnerName,
						newOwnerName,
						ex.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// The event is labelled with the name of the end's Definition, not the end's own name, and
		/// is filed under the source element's ids. Destination names are joined into one string
		/// before the delegate runs.
		/// </summary>
		public void LogOneToManyLinkInstanceCreating(
			Action linkCreatingFunc,
			ILinkDefinitionEnd linkDefinitionEnd,
			IElement source,
			IList<IElement> destinationObjects)
		{
			var linkDefinitionEndName = linkDefinitionEnd.Definition.Name;
			var sourceName = source.Name;
			var links = string.Empty;
			// Joins names with ", ": "P1", "P2", "P3" gives "P1, P2, P3", and an empty list gives
			// an empty string. The separator depends on whether the string built so far is empty.
			// A leading empty or null name therefore adds nothing, so names "" and "B" give "B".
			foreach (var destinationObject in destinationObjects)
			{
				links += string.IsNullOrEmpty(links) ? string.Empty : ", ";
				links += destinationObject.Name;
			}

			try
			{
				linkCreatingFunc();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.OneToManyLinkInstanceCreating,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						links
					},
					source.ObjectId,
					source.TypeId,
					Guid.Empty);
			}
			catch (Exception e)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.OneToManyLinkInstanceCreatingError,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						links,
						e.Message
					},
					source.ObjectId,
					source.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// The source and destination are linkables that may be elements or element factory table
		/// rows. A display name comes from the linked element if present. Otherwise, for a table
		/// row, it is the ElementFactoryTableRow resource formatted with the table name. Otherwise
		/// it is an empty string. The created link instance is returned to the caller after
		/// logging.
		/// </summary>
		public ILinkInstance LogOneToOneLinkInstanceCreating(
			Func<ILinkInstance> linkCreatingFunc,
			ILinkDefinitionEnd linkDefinitionEnd,
			ILinkable source,
			ILinkable destination)
		{
			var linkDefinitionEndName = linkDefinitionEnd.Definition.Name;
			var sourceElement = source.LinkedElement;
			var isSourceElementNotNull = sourceElement != null;
			var destinationElement = destination.LinkedElement;
			string sourceName = "";
			if (isSourceElementNotNull)
			{
				sourceName = sourceElement.Name;
			}
			else if (source is IElementFactoryTableRow elementFactoryTableRow)
			{
				sourceName = string.Format(
					StringResources.ElementFactoryTableRow,
					elementFactoryTableRow.ElementFactoryTable.Name);
			}

			// Same resolution as for the source. string.Empty and "" are the same value, so an
			// unresolvable side logs as empty text.
			var destinationName = string.Empty;
			if (destinationElement != null)
			{
				destinationName = destinationElement?.Name;
			}
			else if (destination is IElementFactoryTableRow elementFactoryTableRow)
			{
				destinationName = string.Format(
					StringResources.ElementFactoryTableRow,
					elementFactoryTableRow.ElementFactoryTable.Name);
			}

			//new link will be created anyway so we need to use to log event source and destination linkable: element or element factory row
			var sourceId = sourceElement?.ObjectId ?? ((IPropertyOwner) source).ObjectId;
			// Falls back to the source itself as an IPropertyOwner when it has no linked element.
			// If the source is not an IPropertyOwner, the cast throws here, before the try, so no
			// record is written.
			short sourceTypeId = sourceElement?.TypeId ?? ((IPropertyOwner) source).TypeId;
			try
			{
				var linkInstance = linkCreatingFunc();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkInstanceCreating,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						destinationName
					},
					sourceId,
					sourceTypeId,
					Guid.Empty);
				return linkInstance;
			}
			catch (Exception e)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkInstanceCreatingError,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						destinationName,
						e.Message
					},
					sourceId,
					sourceTypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// Same name and id rules as LogOneToOneLinkInstanceCreating, using the two helpers below
		/// for the names. The ids still come from the source side.
		/// </summary>
		public void LogOneToOneLinkInstanceRemoving(
			Action linkRemovingAction,
			ILinkDefinitionEnd linkDefinitionEnd,
			ILinkable source,
			ILinkable destination)
		{
			var linkDefinitionEndName = linkDefinitionEnd.Definition.Name;
			var sourceElement = source.LinkedElement;
			var destinationElement = destination.LinkedElement;
			string sourceName = GetSourcePartString(source, sourceElement);
			string destinationName = GetDestinationPartString(destination, destinationElement);

			// Ids are resolved before removal, so the record can still be filed under the source
			// after the link is gone.
			var sourceId = sourceElement?.ObjectId ?? ((IPropertyOwner)source).ObjectId;
			short sourceTypeId = sourceElement?.TypeId ?? ((IPropertyOwner)source).TypeId;
			try
			{
				linkRemovingAction();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkInstanceRemoving,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						destinationName
					},
					sourceId,
					sourceTypeId,
					Guid.Empty);

			}
			catch (Exception e)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkInstanceRemovingError,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						destinationName,
						e.Message
					},
					sourceId,
					sourceTypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// Returns the linked element's name, or the formatted table-row text, or "" when
		/// destination is neither.
		/// </summary>
		private static string GetDestinationPartString(ILinkable destination, IElement destinationElement)
		{
			var isDestinationElementNotNull = destinationElement != null;
			string destinationName = "";
			if (isDestinationElementNotNull)
			{
				destinationName = destinationElement.Name;
			}
			else if (destination is IElementFactoryTableRow elementFactoryTableRow)
			{
				destinationName = string.Format(
					StringResources.ElementFactoryTableRow,
					elementFactoryTableRow.ElementFactoryTable.Name);
			}
			return destinationName;
		}

		/// <summary>
		/// Mirrors GetDestinationPartString for the source side, with the same three outcomes.
		/// </summary>
		private static string GetSourcePartString(ILinkable source, IElement sourceElement)
		{
			var isSourceElementNotNull = sourceElement != null;
			string sourceName = "";
			if (isSourceElementNotNull)
			{
				sourceName = sourceElement.Name;
			}
			else if (source is IElementFactoryTableRow elementFactoryTableRow)
			{
				sourceName = string.Format(
					StringResources.ElementFactoryTableRow,
					elementFactoryTableRow.ElementFactoryTable.Name);
			}
			return sourceName;
		}
		
		/// <summary>
		/// The record names only the end's definition and the source. Which links were removed is
		/// not listed. Ids fall back to the source as an IPropertyOwner, as in the one-to-one
		/// methods.
		/// </summary>
		public void LogOneToManyLinkInstanceRemoving(
			Action linkRemovingAction,
			ILinkDefinitionEnd linkDefinitionEnd,
			ILinkable source)
		{
			var linkDefinitionEndName = linkDefinitionEnd.Definition.Name;
			var sourceElement = source.LinkedElement;
			var isSourceElementNotNull = sourceElement != null;
			string sourceName = "";
			if (isSourceElementNotNull)
			{
				sourceName = sourceElement.Name;
			}
			else if (source is IElementFactoryTableRow elementFactoryTableRow)
			{
				sourceName = string.Format(
					StringResources.ElementFactoryTableRow,
					elementFactoryTableRow.ElementFactoryTable.Name);
			}

			var sourceId = sourceElement?.ObjectId ?? ((IPropertyOwner)source).ObjectId;
			short sourceTypeId = sourceElement?.TypeId ?? ((IPropertyOwner)source).TypeId;
			try
			{
				linkRemovingAction();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.OneToManyLinkInstanceRemoving,
					new[]
					{
						linkDefinitionEndName,
						sourceName
					},
					sourceId,
					sourceTypeId,
					Guid.Empty);
			}
			catch (Exception e)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.OneToManyLinkInstanceRemovingError,
					new[]
					{
						linkDefinitionEndName,
						sourceName,
						e.Message
					},
					sourceId,
					sourceTypeId,
					Guid.Empty);
				throw;
			}
		}

		#endregion

		#region LinkDefinitionEnd

		/// <summary>
		/// The scope label is its Name when it implements IAbleToHaveName, otherwise its ToString()
		/// text. Records are filed under the owning link definition's ids, not the end's. When the
		/// delegate returns false, false is returned and nothing is logged.
		/// </summary>
		public bool LogAddingLinkScope(
			Func<bool> addingLinkScopeAction,
			ILinkDefinitionEnd linkDefinitionEnd,
			ILinkScope linkScope)
		{
			var linkDefinition = linkDefinitionEnd.Definition; 
			var linkDefinitionName = linkDefinition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;
			string linkScopeName = linkScope is IAbleToHaveName ableToHaveName
				? ableToHaveName.Name
				: linkScope.ToString();
			// Ids are captured up front so the success and error records both point at the same
			// definition.
			int objectId = linkDefinition.ObjectId;
			short typeId = linkDefinition.TypeId;
			try
			{
				bool addedLinkScope = addingLinkScopeAction();

				if (addedLinkScope)
				{
					_logger.AddEventRecord(
						Extensions.Model.EventKind.LinkDefEndLinkScopeAdding,
						new[]
						{
							linkDefinitionEndName,
							linkDefinitionName,
							linkScopeName
						},
						objectId,
						typeId,
						Guid.Empty);
				}

				return addedLinkScope;

			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndLinkScopeAddingError,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						linkScopeName,
						ex.Message
					},
					objectId,
					typeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// Unlike LogAddingLinkScope, this method reads linkScope.Name directly. A false result
		/// returns false with no record, while an exception is still logged as an error and
		/// rethrown.
		/// </summary>
		public bool LogRemovingLinkScope(
			Func<bool> removingLinkScopeAction,
			ILinkDefinitionEnd linkDefinitionEnd,
			ILinkScope linkScope)
		{
			var linkDefinition = linkDefinitionEnd.Definition; 
			var linkDefinitionName = linkDefinition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;
			var linkScopeName = linkScope.Name;

			int objectId = linkDefinition.ObjectId;
			short typeId = linkDefinition.TypeId;
			try
			{
				bool removedLinkScope = removingLinkScopeAction();

				if (removedLinkScope)
				{
					_logger.AddEventRecord(
						Extensions.Model.EventKind.LinkDefEndLinkScopeRemoving,
						new[]
						{
							linkDefinitionEndName,
							linkDefinitionName,
							linkScopeName
						},
						objectId,
						typeId,
						Guid.Empty);
				}

				return removedLinkScope;
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndLinkScopeRemovingError,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						linkScopeName,
						ex.Message
					},
					objectId,
					typeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// Contract and property texts come from PropertyOwnerLogger's static formatters, applied
		/// to the simple condition. These records are filed under the end's own ids. The argument
		/// order is end, definition, property, contract.
		/// </summary>
		public void LogLinkDefinitionEndScopeAddingProperty(
			Action addingPropertyAction,
			ILinkDefinitionEnd linkDefinitionEnd,
			ISimpleCondition simpleCondition)
		{
			var linkDefinitionName = linkDefinitionEnd.Definition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;
			var linkScopeContractName = PropertyOwnerLogger.FormatContractPart(simpleCondition.Contract);
			var linkScopePropertyName = PropertyOwnerLogger.FormatPropertyDisplayName(simpleCondition.Definition);
			
			// The end's ids are used here, whereas the link scope methods above use the
			// definition's.
			int objectId = linkDefinitionEnd.ObjectId;
			short typeId = linkDefinitionEnd.TypeId;
			try
			{
				addingPropertyAction();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefEndScopeAddingProperty,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						linkScopePropertyName,
						linkScopeContractName
					},
					objectId,
					typeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndScopeAddingPropertyError,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						linkScopePropertyName,
						linkScopeContractName,
						ex.Message
					},
					objectId,
					typeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// Same names, order and ids as the adding counterpart. The success record is written only
		/// when the delegate reports true, and that result is passed back to the caller.
		/// </summary>
		public bool LogLinkDefinitionEndScopeRemovingProperty(
			Func<bool> removingPropertyAction,
			ILinkDefinitionEnd linkDefinitionEnd,
			ISimpleCondition simpleCondition)
		{
			var linkDefinitionName = linkDefinitionEnd.Definition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;
			var linkScopeContractName = PropertyOwnerLogger.FormatContractPart(simpleCondition.Contract);
			var linkScopePropertyName = PropertyOwnerLogger.FormatPropertyDisplayName(simpleCondition.Definition);

			int objectId = linkDefinitionEnd.ObjectId;
			short typeId = linkDefinitionEnd.TypeId;
			try
			{
				bool removedProperty = removingPropertyAction();

				if (removedProperty)
				{
					_logger.AddEventRecord(
						Extensions.Model.EventKind.LinkDefEndScopeRemovingProperty,
						new[]
						{
							linkDefinitionEndName,
							linkDefinitionName,
							linkScopePropertyName,
							linkScopeContractName
						},
						objectId,
						typeId,
						Guid.Empty);
				}

				return removedProperty;
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndScopeRemovingPropertyError,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						linkScopePropertyName,
						linkScopeContractName,
						ex.Message
					},
					objectId,
					typeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// When the condition is not tied to a link definition end, the change is applied directly
		/// with the new value and unit. In that case no record is written and any exception
		/// propagates without an error record. Otherwise all logging is handed to
		/// PropertyOwnerLogger.LogPropertyValueChanging.
		/// </summary>
		public void LogLinkDefinitionEndScopeChangingPropertyValue(
			Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
			ISimpleCondition simpleCondition,
			IPropertyQualifier propertyQualifier,
			IPropertyValueProxy oldValue,
			IMeasureUnit oldMeasureUnit,
			IPropertyValueProxy newValue,
			IMeasureUnit newMeasureUnit)
		{
			var linkDefinitionEnd = simpleCondition.ComplexCondition?.LinkDefinitionEnd;
			if (linkDefinitionEnd == null)
			{
				// The old value and old unit are not used on this path; only the new ones reach
				// the delegate.
				changingAction(simpleCondition, propertyQualifier, newValue, newMeasureUnit);
				return;
			}

			var linkDefinitionEndName = linkDefinitionEnd.Name;
			var linkDefinitionName = linkDefinitionEnd.Definition.Name;
			// Builds a label with each name in double quotes, joined by the ConnectionType
			// resource text. For end Parent of definition Hierarchy it is "Parent", then that
			// text, then "Hierarchy".
			var linkDefinitionEndAsString = $"\"{linkDefinitionEndName}\" {StringResources.ConnectionType} \"{linkDefinitionName}\"";

			// Null when the contract is not an IConcept; it is passed on as is.
			var concept = simpleCondition.Contract as IConcept;

			// The four event kinds cover value and attribute-object changes, each with and without
			// values. The shared logger and registry are passed along so records land in the same
			// log.
			PropertyOwnerLogger.LogPropertyValueChanging(
				changingAction,
				simpleCondition,
				propertyQualifier,
				oldValue,
				oldMeasureUnit,
				newValue,
				newMeasureUnit,
				Guid.Empty,
				linkDefinitionEndAsString,
				linkDefinitionEnd,
				new[]
				{
					EventKind.LinkDefEndScopeChangingPropertyValue,
					EventKind.LinkDefEndScopeChangingPropertyValueWithoutValues,
					EventKind.LinkDefEndScopeChangingAttributeObjectValue,
					EventKind.LinkDefEndScopeChangingAttributeObjectValueWithoutValues
				},
				_logger,
				concept,
				true,
				_commonModelRegistry);
		}

		/// <summary>
		/// The flags are logged via bool.ToString(), so a change from false to true reads "False"
		/// then "True". Records are filed under the end's ids.
		/// </summary>
		public void LogLinkDefinitionEndScopePropertiesIntersectionChanging(
			Action action,
			ILinkDefinitionEnd linkDefinitionEnd,
			bool oldValue,
			bool newValue)
		{
			var linkDefinitionName = linkDefinitionEnd.Definition.Name;
			var linkDefinitionEndName = linkDefinitionEnd.Name;
			var objectId = linkDefinitionEnd.ObjectId;
			var typeId = linkDefinitionEnd.TypeId;
			var oldValueAsString = oldValue.ToString();
			var newValueAsString = newValue.ToString();

			try
			{
				action();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefEndScopeChangingPropertiesIntersection,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						oldValueAsString,
						newValueAsString
					},
					objectId,
					typeId,
					Guid.Empty);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefEndScopeChangingPropertiesIntersectionError,
					new[]
					{
						linkDefinitionEndName,
						linkDefinitionName,
						oldValueAsString,
						newValueAsString,
						ex.Message
					},
					objectId,
					typeId,
					Guid.Empty);
				throw;
			}
		}

		#endregion

		/// <summary>
		/// A success is recorded as LinkDefinitionAppointedConceptAdded. A failure goes to
		/// AddErrorRecord with kind LinkDefinitionAppointedConceptAdding, together with the
		/// exception message.
		/// </summary>
		public void LogAddAppointedConcept(
			Action action,
			ILinkDefinition linkDefinition,
			IConcept concept)
		{
			var linkDefinitionName = linkDefinition.Name;
			var appointedConceptName = concept.Name;

			try
			{
				action();

				_logger.AddEventRecord(
					Extensions.Model.EventKind.LinkDefinitionAppointedConceptAdded,
					new[]
					{
						linkDefinitionName,
						appointedConceptName
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);

			}
			catch (Exception e)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefinitionAppointedConceptAdding,
					new[]
					{
						linkDefinitionName,
						appointedConceptName,
						e.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}

		/// <summary>
		/// The success record is written only when func returns true. A failure goes to
		/// AddErrorRecord with kind LinkDefinitionAppointedConceptRemoving and is rethrown.
		/// </summary>
		public bool LogRemoveAppointedConcept(
			Func<bool> func,
			ILinkDefinition linkDefinition,
			IConcept concept)
		{
			var linkDefinitionName = linkDefinition.Name;
			var appointedConceptName = concept.Name;

			try
			{
				bool removed = func();

				if (removed)
				{
					_logger.AddEventRecord(
						Extensions.Model.EventKind.LinkDefinitionAppointedConceptRemoved,
						new[]
						{
							linkDefinitionName,
							appointedConceptName
						},
						linkDefinition.ObjectId,
						linkDefinition.TypeId,
						Guid.Empty);
				}

				return removed;

			}
			catch (Exception e)
			{
				_logger.AddErrorRecord(
					Extensions.Model.EventKind.LinkDefinitionAppointedConceptRemoving,
					new[]
					{
						linkDefinitionName,
						appointedConceptName,
						e.Message
					},
					linkDefinition.ObjectId,
					linkDefinition.TypeId,
					Guid.Empty);
				throw;
			}
		}
	}
}
