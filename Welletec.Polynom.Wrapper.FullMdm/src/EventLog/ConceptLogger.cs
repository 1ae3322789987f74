using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using IMeasureUnit = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
using IConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
using IContract = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract;
using IPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource;
using IConceptPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource;
using IPropertyQualifier = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier;
using IPropertyValueOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner;
using IContractPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
	/// <summary>
	/// Обертка для логирования событий, связанных с концептами.
	/// </summary>
	public class ConceptLogger
	{
		readonly EventLogger _logger;
		readonly ICommonModelRegistry _commonModelRegistry;

		/// <summary>
		/// Обертка для логирования событий, связанных с концептами.
		/// </summary>
		/// <param name="logger">Логгер, через который логируются события.</param>
		/// <param name="commonModelRegistry">Реестр общей модели.</param>
		public ConceptLogger(EventLogger logger, ICommonModelRegistry commonModelRegistry)
		{
			_logger = logger;
			_commonModelRegistry = commonModelRegistry;
		}

		#region Методы для событий создания/удаления AME объектов

		/// <summary>
		/// Логирует создания концепта.
		/// </summary>
		/// <param name="creatingFunc">Функция, выполняющая создание концепта.</param>
		public IConcept LogCreating(Func<IConcept> creatingFunc)
		{
			try
			{
				// The name and ids come from the created concept, so nothing can be logged before
				// creation succeeds.
				var result = creatingFunc();
				_logger.AddEventRecord(EventKind.AmeConceptCreating,
					new[] { result.Name },
					result.ObjectId, result.TypeId);
				return result;
			}
			catch (Exception ex)
			{
				// No concept exists on failure, so the entry carries zero ids and only the
				// exception message.
				_logger.AddErrorRecord(EventKind.AmeConceptCreatingError, new[] { ex.Message }, 0, 0);
				// The exception is rethrown after logging, so callers still see the failure; the
				// same pattern is used in every method below.
				throw;
			}
		}

		/// <summary>
		/// Логирует редактирование свойства концепта.
		/// </summary>
		/// <typeparam name="T">Тип свойства-значения.</typeparam>
		/// <param name="propertyEditingAction">Действие для редактирования свойства.</param>
		/// <param name="concept">Концепт, свойство которого редактируется.</param>
		/// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
		/// <param name="oldValue">Старое значение свойства.</param>
		/// <param name="newValue">Новое значение свойства.</param>
		public void LogPropertyEditing<T>(Action<IConcept, T, T> propertyEditingAction, IConcept concept,
			string displayPropertyName, T oldValue, T newValue)
		{
			// The name is read before the action runs, so the entry shows the name as it was even
			// if the edit renames the concept.
			var conceptName = concept.Name;
			try
			{
				propertyEditingAction(concept, oldValue, newValue);
				// Null old or new values go into the record as null entries, not as text.
				_logger.AddEventRecord(EventKind.AmeConceptProperyEditing,
					new[] { displayPropertyName, conceptName, oldValue?.ToString(), newValue?.ToString() },
					concept.ObjectId, concept.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptPropertyEditingError,
					new[] { displayPropertyName, conceptName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
					concept.ObjectId, concept.TypeId);
				throw;
			}
		}

		/// <summary>
		/// Логирует редактирование свойства концепта у логических свойств, у которых старые и новые значения посчитать проблематично из за разности типов.
		/// </summary>
		/// <typeparam name="T">Тип свойства-значения.</typeparam>
		/// <param name="propertyEditingAction">Действие для редактирования свойства.</param>
		/// <param name="concept">Концепт, свойство которого редактируется.</param>
		/// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
		/// <param name="oldValue">Старое значение свойства.</param>
		/// <param name="newValue">Новое значение свойства.</param>
		public void LogPropertyEditingWithoutValues<T>(Action<IConcept, T, T> propertyEditingAction, IConcept concept,
			string displayPropertyName, T oldValue, T newValue)
		{
			var conceptName = concept.Name;
			try
			{
				propertyEditingAction(concept, oldValue, newValue);
				_logger.AddEventRecord(EventKind.AmeConceptProperyEditingLogical,
					new[] { displayPropertyName, conceptName },
					concept.ObjectId, concept.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptPropertyEditingLogicalError,
					new[] { displayPropertyName, conceptName, ex.Message },
					concept.ObjectId, concept.TypeId);
				throw;
			}
		}

		/// <summary>
		/// Логирует удаление концепта.
		/// </summary>
		/// <param name="deletingAction">Действие для удаления концепта.</param>
		/// <param name="concept">Удаляемый концепт.</param>
		public void LogDeleting(Action deletingAction, IConcept concept)
		{
			// The name is captured up front because the concept may no longer be readable once it
			// has been deleted.
			var conceptName = concept.Name;
			try
			{
				deletingAction();
				_logger.AddEventRecord(EventKind.AmeConceptDeleting,
					new[] { conceptName },
					concept.ObjectId, concept.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptDeletingError, new[] { conceptName, ex.Message },
					concept.ObjectId, concept.TypeId);
				throw;
			}
		}

		/// <summary>
		/// Логирует удаление концепта со всеми потомками.
		/// </summary>
		/// <param name="deletingAction">Действие для удаления концепта.</param>
		/// <param name="concept">Удаляемый концепт.</param>
		public void LogDeletingWithSubConcepts(Action deletingAction, IConcept concept)
		{
			var conceptName = concept.Name;
			try
			{
				deletingAction();
				_logger.AddEventRecord(EventKind.AmeConceptDeletingWithSubConcepts,
					new[] { conceptName },
					concept.ObjectId, concept.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptDeletingWithSubConceptsError, new[] { conceptName, ex.Message },
					concept.ObjectId, concept.TypeId);
				throw;
			}
		}

		#endregion

		#region Методы для событий создания/удаления объектов СД от AME объектов

		/// <summary>
		/// Логирует добавление сущности, производной от <see cref="IPropertySource"/>, в AME концепт.
		/// </summary>
		/// <param name="addingPropertySourceFunc">Функция, выполняющая добавление сущности.</param>
		/// <param name="contract">Контракт, в который добавляется сущность.</param>
		public IPropertySource LogAddingPropertySource(Func<IContract, IPropertySource> addingPropertySourceFunc, IContract contract)
		{
			string contractName = contract.Name;
			try
			{
				var propertySource = addingPropertySourceFunc(contract);
				// The display name is looked up after the add, because the new source only exists
				// once the function returns. If this lookup throws, the error entry is written
				// even though the add itself succeeded.
				string displayName = contract.GetContractPropertySource(propertySource).DisplayName;
				_logger.AddEventRecord(EventKind.AmeConceptAddingPropertySource,
					new[] { contractName, displayName },
					contract.ObjectId, contract.TypeId);
				return propertySource;
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptAddingPropertySourceError,
					new[] { contractName, ex.Message },
					contract.ObjectId, contract.TypeId);
				throw;
			}

		}

		/// <summary>
		/// Логирует добавление сущности, производной от <see cref="IPropertySource"/>, в таблицу AME концепта.
		/// </summary>
		/// <param name="addingPropertySourceFunc">Функция, выполняющая добавление сущности.</param>
		/// <param name="contract">Контракт, в который добавляется сущность.</param>
		public IPropertySource LogAddingTablePropertySource(Func<IContract, IPropertySource> addingPropertySourceFunc, IContract contract)
		{
			string contractName = contract.Name;
			try
			{
				var propertySource = addingPropertySourceFunc(contract);
				string displayName = contract.GetContractPropertySource(propertySource).DisplayName;
				_logger.AddEventRecord(EventKind.AmeConceptTableAddingPropertySource,
					new[] { contractName, displayName },
					contract.ObjectId, contract.TypeId);
				return propertySource;
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptTableAddingPropertySourceError,
					new[] { contractName, ex.Message },
					contract.ObjectId, contract.TypeId);
				throw;
			}

		}

		/// <summary>
		/// Логирует удаление сущности, производной от <see cref="IPropertySource"/>, из AME концепта.
		/// </summary>
		/// <param name="deletingFunc">Функция, выполняющая удаление сущности.</param>
		/// <param name="concept">Концепт, из которого удаляется сущность.</param>
		/// <param name="propertySource">Сущность, которая удаляется из концепта.</param>
		public void LogRemovingPropertySource(Action<IPropertySource> deletingFunc, IConcept concept, IPropertySource propertySource)
		{
			string conceptName = concept.Name;
			// The display name is resolved before the removal, while the source still belongs to
			// the concept. If this lookup throws, the exception is raised outside the try, so no
			// error entry is written.
			string displayName = concept.GetConceptPropertySource(propertySource).DisplayName;
			try
			{
				deletingFunc(propertySource);
				_logger.AddEventRecord(EventKind.AmeConceptDeletingPropertySource,
					new[] { conceptName, displayName },
					concept.ObjectId, concept.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptDeletingPropertySourceError,
					new[] { displayName, conceptName, ex.Message },
					concept.ObjectId, concept.TypeId);
				throw;
			}
		}

		#endregion

		#region Методы для событий объектов СД

		/// <summary>
		/// Логирует редактирование свойства source-объекта сущности AME.
		/// </summary>
		/// <typeparam name="T">Тип свойства-значения.</typeparam>
		/// <param name="propertyEditingAction">Действие для редактирования свойства.</param>
		/// <param name="concept">Концепт, свойство которого редактируется.</param>
		/// <param name="conceptPropertySource">Совойство-сущность, у которого редактируется свойство-значение.</param>
		/// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
		/// <param name="oldValue">Старое значение свойства.</param>
		/// <param name="newValue">Новое значение свойства.</param>
		public void LogConceptPropertySourcePropertyEditing<T>(Action<IConceptPropertySource, T, T> propertyEditingAction, IConcept concept, IConceptPropertySource conceptPropertySource,
			string displayPropertyName, T oldValue, T newValue)
		{
			string conceptName = concept.Name;
			string conceptPropertyName = conceptPropertySource.DisplayName;
			// Values that can have a name are logged by that name rather than by ToString(). For
			// example, a measure unit is recorded as its Name, not its type name.
			string oldValueFinal = oldValue is IAbleToHaveName namedOldValue ? namedOldValue.Name : oldValue?.ToString();
			string newValueFinal = newValue is IAbleToHaveName namedNewValue ? namedNewValue.Name : newValue?.ToString();
			try
			{
				propertyEditingAction(conceptPropertySource, oldValue, newValue);
				_logger.AddEventRecord(EventKind.AmeConceptPropertySourceEditing,
					new[] { displayPropertyName, conceptPropertyName, conceptName, oldValueFinal, newValueFinal },
					concept.ObjectId, concept.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptPropertySourceEditingError,
					new[] { displayPropertyName, conceptPropertyName, conceptName, oldValueFinal, newValueFinal, ex.Message },
					concept.ObjectId, concept.TypeId);
				throw;
			}
		}

		/// <summary>
		/// Логирует изменения значения по умолчанию для выбранной опции <paramref name="ownerConceptPropertySource" />.
		/// </summary>
		/// <param name="changingAction">Действие, которое выполняется с объектом.</param>
		/// <param name="ownerConceptPropertySource">Объект-сущность владельца свойства.</param>
		/// <param name="propertyQualifier">Целевой объект.</param>
		/// <param name="oldValue">Старое значение свойства.</param>
		/// <param name="oldMeasureUnit">Старая единица измерения, если свойство является старой формулой.</param>
		/// <param name="newValue">Новое значение свойства.</param>
		/// <param name="newMeasureUnit">Новая единица измерения, если свойство является новой формулой.</param>
		public void LogConceptPropertySourceDefaultValueChanging(Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
			IConceptPropertySource ownerConceptPropertySource, IPropertyQualifier propertyQualifier, IPropertyValueProxy oldValue,
			IMeasureUnit oldMeasureUnit, IPropertyValueProxy newValue, IMeasureUnit newMeasureUnit)
		{
			string displayName = ownerConceptPropertySource.DisplayName;
			IConcept concept = ownerConceptPropertySource.Concept;

			// Guid.Empty and the four kinds (plain, CS, and their error kinds) are handed to the
			// shared PropertyOwnerLogger, which picks which kind to write.
			PropertyOwnerLogger.LogPropertyValueChanging(
				changingAction,
				ownerConceptPropertySource,
				propertyQualifier,
				oldValue,
				oldMeasureUnit,
				newValue,
				newMeasureUnit,
				System.Guid.Empty,
				displayName,
				concept,
				new EventKind[]
				{
					EventKind.AmeConceptPropertySourceDefaultValueChanging,
					EventKind.AmeConceptPropertySourceDefaultValueChangingCS,
					EventKind.AmeConceptPropertySourceDefaultValueChangingError,
					EventKind.AmeConceptPropertySourceDefaultValueChangingCSError
				},
				_logger,
				commonModelRegistry: _commonModelRegistry);
		}

		/// <summary>
		/// Логирует изменение свойства <see cref="IContractPropertySource.IsUnique"/>.
		/// </summary>
		/// <param name="action">Действие изменения свойства.</param>
		/// <param name="contract">Контракт, которому принадлежит свойство.</param>
		/// <param name="oldValue">Старое значение свойства.</param>
		/// <param name="newValue">Новое значение свойства.</param>
		public void LogSetIsUniqueAsync(Action action, IContract contract, IContractPropertySource contractPropertySource,
			bool oldValue, bool newValue)
		{
			string conceptName = contract.Name;
			string conceptPropertyName = contractPropertySource.DisplayName;
			try
			{
				// Two entries are written around the action: one before it starts and one after it
				// finishes. Without the first, a long or interrupted change would leave no trace
				// in the journal.
				_logger.AddEventRecord(EventKind.AmeConceptPropertySourceIsUniqueChanging,
					new[] { conceptPropertyName, conceptName, oldValue.ToString(), newValue.ToString() },
					contract.ObjectId, contract.TypeId);
				action();
				_logger.AddEventRecord(EventKind.AmeConceptPropertySourceIsUniqueChanged,
					new[] { conceptPropertyName, conceptName, oldValue.ToString(), newValue.ToString() },
					contract.ObjectId, contract.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptPropertySourceIsUniqueChangingError,
					new[] { conceptPropertyName, conceptName, oldValue.ToString(), newValue.ToString(), ex.Message },
					contract.ObjectId, contract.TypeId);
				throw;
			}

		}

		/// <summary>
		/// Логирует установку единицы измерения по умолчанию для всех значений свойства AME объекта.
		/// </summary>
		/// <param name="action">Действие, выполняющее установку единицы измерения.</param>
		/// <param name="conceptPropertySource"> Свойство AME концепта, которое определито, как "по сумчанию" для концепта.</param>
		public void LogConceptPropertySourceSettingDefaultMeasureUnitForAllValues(Action<IContractPropertySource> action, IConceptPropertySource conceptPropertySource)
		{
			var contract = conceptPropertySource.Concept;
			// The unit is read before the action runs; a missing unit is written as "<Null>" so
			// the record always has text in that position.
			string defaultMeasureUnit = conceptPropertySource.DefaultMeasureUnit?.Name ?? "<Null>";
			string conceptName = contract.Name;
			string conceptPropertyName = conceptPropertySource.DisplayName;
			try
			{
				// As with IsUnique, a start entry and a completion entry bracket the action that
				// applies the unit to all values.
				_logger.AddEventRecord(EventKind.AmeConceptPropertySourceSettingsDefaultMeasureUnitForAllValues,
					new[] { defaultMeasureUnit, conceptPropertyName, conceptName },
					contract.ObjectId, contract.TypeId);
				action(conceptPropertySource);
				_logger.AddEventRecord(EventKind.AmeConceptPropertySourceSettingsDefaultMeasureUnitForAllValuesCompleted,
					new[] { defaultMeasureUnit, conceptPropertyName, conceptName },
					contract.ObjectId, contract.TypeId);
			}
			catch (Exception ex)
			{
				_logger.AddErrorRecord(EventKind.AmeConceptPropertySourceSettingsDefaultMeasureUnitForAllValuesError,
					new[] { defaultMeasureUnit, conceptPropertyName, conceptName, ex.Message },
					contract.ObjectId, contract.TypeId);
				throw;
			}
		}
		#endregion
	}
}
