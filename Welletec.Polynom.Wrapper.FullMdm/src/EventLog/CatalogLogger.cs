using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
	/// <summary>
	/// Фабрика для логирования событий и ошибок при работе по каталогами.
	/// </summary>
	public class CatalogLogger : BaseCatalogLogger
	{
		#region Поля

		/// <summary>
		/// Логгер событий.
		/// </summary>
		private readonly EventLogger _logger;

		#endregion

		#region Конструктор

		/// <summary>
		/// The logger is stored as given; every method writes through it.
		/// </summary>
		public CatalogLogger(EventLogger logger)
		{
			_logger = logger;
		}

		#endregion

		#region Публичные методы

		/// <summary>
		/// Создать.
		/// </summary>
		/// <param name="creatingFunc">Метод, выполняющий создание каталога.</param>
		/// <param name="reference">Описатель класса файлов.</param>
		public ICatalog LogCreating(
			Func<ICatalog> creatingFunc,
			IReference reference)
		{
			// Creation failures have no catalog yet, so the error record carries zero object and
			// type ids and only the reference Id.
			try
			{
				var catalog = creatingFunc();

				_logger.AddEventRecord(
					EventKind.CatalogCreating,
					new[] { catalog.Name },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);

				return catalog;
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.CatalogCreateError,
					new[] { exception.Message },
					0,
					0,
					reference.Id);

				// Every method rethrows with a bare throw, which keeps the original stack trace;
				// logging never swallows the failure.
				throw;
			}
		}

		/// <summary>
		/// Редактировать свойство.
		/// </summary>
		/// <typeparam name="T">Тип свойства.</typeparam>
		/// <typeparam name="TCatalog">Тип каталога.</typeparam>
		/// <param name="propertyEditingAction">Метод, выполняющий редактирование свойства.</param>
		/// <param name="catalog">Каталог, чье свойство редактируется.</param>
		/// <param name="displayPropertyName">Имя свойства.</param>
		/// <param name="oldValue">Старое значение.</param>
		/// <param name="newValue">Новое значение.</param>
		public override void LogPropertyEditing<T, TCatalog>(
			Action<TCatalog, T, T> propertyEditingAction,
			TCatalog catalog,
			string displayPropertyName,
			T oldValue,
			T newValue)
		{
			// Name is read before the cast check, so a catalog that is not an ICatalog still has
			// its Name property evaluated before the exception is thrown.
			var nameCatalog = catalog.Name;
			// Only ICatalog exposes Reference, whose Id is written into both the event and the
			// error record; a TCatalog that does not implement it is rejected before the editing
			// action runs.
			var referenceCatalog = catalog as ICatalog;

			if (referenceCatalog == null)
			{
				throw new NullReferenceException("referenceCatalog");
			}

			var reference = referenceCatalog.Reference;

			try
			{
				// The record is written only after the action returns, so a failed edit never
				// produces a success event, only the error record below.
				propertyEditingAction(catalog, oldValue, newValue);

				_logger.AddEventRecord(
					EventKind.PropertyCatalogEditing,
					new[] { displayPropertyName, nameCatalog, oldValue?.ToString(),
						newValue?.ToString() },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.PropertyCatalogEditError,
					new[] { displayPropertyName, nameCatalog, oldValue?.ToString(),
						newValue?.ToString(), exception.Message },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);

				throw;
			}
		}

		/// <summary>
		/// Редактировать свойство без записи значений.
		/// </summary>
		/// <typeparam name="T">Тип свойства.</typeparam>
		/// <typeparam name="TCatalog">Тип каталога.</typeparam>
		/// <param name="propertyEditingAction">Метод, выполняющий редактирование свойства.</param>
		/// <param name="catalog">Каталог, чье свойство редактируется.</param>
		/// <param name="displayPropertyName">Имя свойства.</param>
		/// <param name="oldValue">Старое значение.</param>
		/// <param name="newValue">Новое значение.</param>
		public override void LogPropertyEditingWithoutValues<T, TCatalog>(
			Action<TCatalog, T, T> propertyEditingAction,
			TCatalog catalog,
			string displayPropertyName,
			T oldValue,
			T newValue)
		{
			// Same shape as LogPropertyEditing, but the records omit old and new values, which
			// only reach the editing action.
			var nameCatalog = catalog.Name;
			var referenceCatalog = catalog as ICatalog;

			if (referenceCatalog == null)
			{
				throw new NullReferenceException("referenceCatalog");
			}

			var reference = referenceCatalog.Reference;

			try
			{
				propertyEditingAction(catalog, oldValue, newValue);

				_logger.AddEventRecord(
					EventKind.PropertyCatalogEditing,
					new[] { displayPropertyName, nameCatalog },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.PropertyCatalogEditError,
					new[] { displayPropertyName, nameCatalog, exception.Message },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);

				throw;
			}
		}

		/// <summary>
		/// Удалить.
		/// </summary>
		/// <param name="deletingAction">Метод, выполняющий удаление каталога.</param>
		/// <param name="catalog">Удаляемый каталог.</param>
		public void LogDeleting(
			Action deletingAction,
			ICatalog catalog)
		{
			// The name is captured before deletion so that both records can still show it once the
			// catalog is gone.
			var name = catalog.Name;
			// Reference is read before the action runs because the deleted catalog may no
			// longer return it afterwards; the captured value is what both records use.
			var reference = catalog.Reference;

			try
			{
				deletingAction();

				// A catalog without a reference is deleted with no event record at all, since
				// there is no Id to attach.
				if (reference == null)
				{
					return;
				}

				_logger.AddEventRecord(
					EventKind.CatalogDeleting,
					new[] { name },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);
			}
			catch (Exception exception)
			{
				if (reference != null)
				{
					_logger.AddErrorRecord(
						EventKind.CatalogDeleteError,
						new[] { name, exception.Message },
						catalog.ObjectId,
						catalog.TypeId,
						reference.Id);
				}

				throw;
			}
		}

		/// <summary>
		/// Скопировать.
		/// </summary>
		/// <param name="copyingFunc">Метод, получения копии каталога.</param>
		/// <param name="catalog">Копируемый каталог.</param>
		public ICatalog LogCopying(
			Func<ICatalog, ICatalog> copyingFunc,
			ICatalog catalog)
		{
			try
			{
				var copyCatalog = copyingFunc(catalog);

				// The success record carries the new copy's ids but the source catalog's reference
				// Id, and names both source and copy.
				_logger.AddEventRecord(
					EventKind.CatalogCopying,
					new[] { catalog.Name, copyCatalog.Name },
					copyCatalog.ObjectId,
					copyCatalog.TypeId,
					catalog.Reference.Id);

				return copyCatalog;
			}
			catch (Exception exception)
			{
				// On failure there is no copy, so the record falls back to the source catalog's
				// ids.
				_logger.AddErrorRecord(
					EventKind.CatalogCopyError,
					new[] { catalog.Name, exception.Message },
					catalog.ObjectId,
					catalog.TypeId,
					catalog.Reference.Id);

				throw;
			}
		}

		/// <summary>
		/// Добавить отображаемый семантический объект.
		/// </summary>
		/// <typeparam name="TCatalog">Тип каталога.</typeparam>
		/// <param name="action">Метод, выполняющий добавление отображаемого семантического объекта.</param>
		/// <param name="catalog">Обрабатываемый каталог.</param>
		/// <param name="concept">Обрабатываемый семантический объект.</param>
		/// <param name="reference">Описатель класса файлов.</param>
		public override void LogAddAppointedConcept<TCatalog>(
			Action action,
			TCatalog catalog,
			IConcept concept,
			IReference reference)
		{
			// Names are read before the action so the records show them as they were before the
			// attach attempt.
			var nameCatalog = catalog.Name;
			var nameConcept = concept.Name;

			try
			{
				action();

				_logger.AddEventRecord(
					EventKind.ConceptAdd,
					new[] { nameCatalog, nameConcept },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.ConceptAddError,
					new[] { nameCatalog, nameConcept, exception.Message },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);

				throw;
			}
		}

		/// <summary>
		/// Удалить отображаемый семантический объект.
		/// </summary>
		/// <typeparam name="TCatalog">Тип каталога.</typeparam>
		/// <param name="func">Метод, выполняющий удаление отображаемого семантического объекта.</param>
		/// <param name="catalog">Обрабатываемый каталог.</param>
		/// <param name="concept">Обрабатываемый семантический объект.</param>
		/// <param name="reference">Описатель класса файлов.</param>
		/// <returns>Признак того, что отображаемый семантический объект был удален.</returns>
		public override bool LogRemoveAppointedConcept<TCatalog>(
			Func<bool> func,
			TCatalog catalog,
			IConcept concept,
			IReference reference)
		{
			var nameCatalog = catalog.Name;
			var nameConcept = concept.Name;

			try
			{
				var isRemoved = func();

				// Nothing is logged when the remover reports false, so a concept that was not
				// attached leaves no event; the flag is still returned to the caller.
				if (isRemoved == true)
				{
					_logger.AddEventRecord(
						EventKind.ConceptRemove,
						new[] { nameCatalog, nameConcept },
						catalog.ObjectId,
						catalog.TypeId,
						reference.Id);
				}

				return isRemoved;
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.ConceptRemoveError,
					new[] { nameCatalog, nameConcept, exception.Message },
					catalog.ObjectId,
					catalog.TypeId,
					reference.Id);

				throw;
			}
		}

		/// <summary>
		/// Изменить свойство отображаемого семантического объекта.
		/// </summary>
		/// <param name="action">Метод, выполняющий изменение свойства отображаемого семантического объекта.</param>
		/// <param name="catalog">Обрабатываемый каталог.</param>
		/// <param name="concept">Обрабатываемый семантический объект.</param>
		/// <param name="propertyName">Имя свойства.</param>
		/// <param name="oldValue">Старое значение.</param>
		/// <param name="newValue">Новое значение.</param>
		public void LogAppointedConceptPropertyChanging(
			Action action,
			ICatalog catalog,
			IConcept concept,
			string propertyName,
			object oldValue,
			object newValue)
		{
			// Unlike the other concept methods, the reference Id comes from catalog.Reference,
			// which is read again in the catch block; a null reference there would throw from the
			// error path.
			var nameCatalog = catalog.Name;
			var nameConcept = concept.Name;

			try
			{
				action();

				// The argument order here puts the concept name first and the catalog name second,
				// the reverse of the add and remove records.
				_logger.AddEventRecord(
					EventKind.ConceptPropertyChanged,
					new[] { nameConcept, nameCatalog, propertyName, oldValue?.ToString(), newValue?.ToString() },
					catalog.ObjectId,
					catalog.TypeId,
					catalog.Reference.Id);
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.ErrorConceptPropChanging,
					new[] { nameConcept, nameCatalog, propertyName, oldValue?.ToString(), newValue?.ToString(), exception.Message },
					catalog.ObjectId,
					catalog.TypeId,
					catalog.Reference.Id);

				throw;
			}
		}

		/// <summary>
		/// Добавить отображаемую формулу.
		/// </summary>
		/// <param name="addingFunc">Метод, выполняющий добавление отображаемой формулы.</param>
		/// <param name="formulaTargetQualifier">Квалификатор целевой формы.</param>
		/// <param name="catalog">Обрабатываемый каталог.</param>
		/// <param name="formula">Обрабатываемая формула.</param>
		public IAppointedFormula LogAddingAppointedFormula(
			Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
			IFormulaTargetQualifier formulaTargetQualifier,
			ICatalog catalog,
			IFormula formula)
		{
			// All names and ids are captured before the action so the error record does not depend
			// on the catalog or qualifier state after a partial change; an exception thrown while
			// capturing them happens outside the try and is not logged.
			var nameCatalog = catalog.Name;
			var qualifierDisplayName = formulaTargetQualifier.DisplayName;
			var nameQualifier = formulaTargetQualifier.Contract.Name;
			var modelId = catalog.ObjectId;
			var modelObjectType = catalog.TypeId;
			var modelTypeId = catalog.Reference.Id;
			var nameFormula = formula.Name;

			try
			{
				// The catalog is cast to IFormulaAppointer inside the try, so a catalog that does
				// not implement it fails through the logged error path with the invalid cast
				// message.
				var appointedFormula = addingFunc(formulaTargetQualifier, (IFormulaAppointer)catalog, formula);

				_logger.AddEventRecord(
					EventKind.FormulaAdd,
					new[] { nameCatalog, nameFormula, qualifierDisplayName, nameQualifier },
					modelId,
					modelObjectType,
					modelTypeId);

				return appointedFormula;
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.FormulaAddError,
					new[] { nameCatalog, nameFormula, qualifierDisplayName, nameQualifier, exception.Message },
					modelId,
					modelObjectType,
					modelTypeId);

				throw;
			}
		}

		/// <summary>
		/// Удалить отображаемую формулу.
		/// </summary>
		/// <param name="removingAction">Метод, выполняющий удаление отображаемой формулы.</param>
		/// <param name="formulaTargetQualifier">Квалификатор целевой формы.</param>
		/// <param name="catalog">Обрабатываемый каталог.</param>
		/// <param name="formula">Обрабатываемая формула.</param>
		public void LogRemovingAppointedFormula(
			Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
			IFormulaTargetQualifier formulaTargetQualifier,
			ICatalog catalog,
			IFormula formula)
		{
			var nameCatalog = catalog.Name;
			var qualifierDisplayName = formulaTargetQualifier.DisplayName;
			var nameQualifier = formulaTargetQualifier.Contract.Name;
			var modelId = catalog.ObjectId;
			var modelObjectType = catalog.TypeId;
			var modelTypeId = catalog.Reference.Id;
			var nameFormula = formula.Name;

			try
			{
				// Same cast as in the adding method: a catalog that is not an IFormulaAppointer is
				// reported as a removal error.
				removingAction(formulaTargetQualifier, (IFormulaAppointer)catalog, formula);

				_logger.AddEventRecord(
					EventKind.FormulaRemove,
					new[] { nameCatalog, nameFormula, qualifierDisplayName, nameQualifier },
					modelId,
					modelObjectType,
					modelTypeId);
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.FormulaRemoveError,
					new[] { nameCatalog, nameFormula, qualifierDisplayName, nameQualifier, exception.Message },
					modelId,
					modelObjectType,
					modelTypeId);

				throw;
			}
		}

		/// <summary>
		/// Изменить отображаемую формулу.
		/// </summary>
		/// <param name="changingAction">Метод, выполняющий изменение отображаемой формулы.</param>
		/// <param name="appointedFormula">Отображаемая формула, которую изменяют.</param>
		/// <param name="catalog">Обрабатываемый каталог.</param>
		/// <param name="oldFormula">Обрабатываемая формула.</param>
		/// <param name="newFormula">Обрабатываемая формула.</param>
		public void LogChangingAppointedFormula(
			Action<IAppointedFormula, IFormula> changingAction,
			IAppointedFormula appointedFormula,
			ICatalog catalog,
			IFormula oldFormula,
			IFormula newFormula)
		{
			var nameCatalog = catalog.Name;
			var formulaTargetQualifier = appointedFormula.FormulaTargetQualifier;
			var qualifierDisplayName = formulaTargetQualifier.DisplayName;
			var nameQualifier = formulaTargetQualifier.Contract.Name;
			var modelId = catalog.ObjectId;
			var modelObjectType = catalog.TypeId;
			var modelTypeId = catalog.Reference.Id;
			var nameOldFormula = oldFormula.Name;
			var nameNewFormula = newFormula.Name;

			try
			{
				// Only the new formula is passed to the action; the old formula is used solely for
				// its name in the records.
				changingAction(appointedFormula, newFormula);

				_logger.AddEventRecord(
					EventKind.FormulaChanging,
					new[] {
						nameCatalog,
						qualifierDisplayName,
						nameQualifier,
						nameOldFormula,
						nameNewFormula
					},
					modelId,
					modelObjectType,
					modelTypeId);
			}
			catch (Exception exception)
			{
				_logger.AddErrorRecord(
					EventKind.FormulaChangingError,
					new[] {
						nameCatalog,
						qualifierDisplayName,
						nameQualifier,
						nameOldFormula,
						nameNewFormula,
						exception.Message
					},
					modelId,
					modelObjectType,
					modelTypeId);

				throw;
			}
		}

		#endregion
	}
}
