using System;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
	/// <summary>
	/// Логирует добавление в выборки элементов и удаление из них.
	/// </summary>
	public class ConceptAppointerLogger
	{
		private readonly EventLoggersSource _source;

		///<exclude/>
		public ConceptAppointerLogger(EventLoggersSource source)
		{
			_source = source;
		}

		/// <summary>
		/// Логирует добавление концепта в выборку <paramref name="conceptAppointer"/>.
		/// </summary>
		/// <param name="action">Действие, которое выполняет событие.</param>
		/// <param name="conceptAppointer">Объект, куда пытаемся добавить концепт.</param>
		/// <param name="concept">Концепт, который пытаемся добавить.</param>
		public void LogAddAppointedConcept(Action action, IConceptAppointer conceptAppointer,
			IConcept concept)
		{
			// Only the catalog kinds pass their Reference on to the sub-logger; the group and
			// link-definition loggers take the concept alone. The first matching type wins, so if
			// an object implements several of these interfaces, it is logged by the earliest
			// branch.
			if (conceptAppointer is ICatalog cat)
				_source.CatalogLogger.LogAddAppointedConcept(action, cat, concept, cat.Reference);
			else if (conceptAppointer is IDocumentCatalog docCat)
				_source.DocumentCatalogLogger.LogAddAppointedConcept(action, docCat, concept, docCat.Reference);
			else if (conceptAppointer is IViewpointCatalog viewpointCat)
				_source.ViewpointCatalogLogger.LogAddAppointedConcept(action, viewpointCat, concept, viewpointCat.Reference);
			else if (conceptAppointer is IGroup group)
				_source.GroupLogger.LogAddAppointedConcept(action, group, concept);
			else if (conceptAppointer is IDocumentGroup docGroup)
				_source.DocumentGroupLogger.LogAddAppointedConcept(action, docGroup, concept);
			else if (conceptAppointer is IViewpointGroup viewpointGroup)
				_source.ViewpointGroupLogger.LogAddAppointedConcept(action, viewpointGroup, concept);
			else if (conceptAppointer is ILinkDefinition linkDef)
				_source.LinkDefinitionLogger.LogAddAppointedConcept(action, linkDef, concept);
			else
				action();
		}

		/// <summary>
		/// Логирует удаление концепта из выборки <paramref name="conceptAppointer"/>.
		/// </summary>
		/// <param name="func">Функция, которая выполняет событие. Если выполнилась без ошибок, возвращает true.</param>
		/// <param name="conceptAppointer">Выборка, откуда пытаемся удалить концепт.</param>
		/// <param name="concept">Концепт, который пытаемся удалить.</param>
		public bool LogRemoveAppointedConcept(Func<bool> func, IConceptAppointer conceptAppointer,
			IConcept concept)
		{
			// The result of func is passed back through the sub-logger, so the caller sees whether
			// the removal succeeded. The branches are in the same order as in
			// LogAddAppointedConcept, so one object is always routed to the same sub-logger for
			// both adding and removing.
			if (conceptAppointer is ICatalog cat)
				return _source.CatalogLogger.LogRemoveAppointedConcept(func, cat, concept, cat.Reference);
			else if (conceptAppointer is IDocumentCatalog docCat)
				return _source.DocumentCatalogLogger.LogRemoveAppointedConcept(func, docCat, concept, docCat.Reference);
			else if (conceptAppointer is IViewpointCatalog viewpointCat)
				return _source.ViewpointCatalogLogger.LogRemoveAppointedConcept(func, viewpointCat, concept, viewpointCat.Reference);
			else if (conceptAppointer is IGroup group)
				return _source.GroupLogger.LogRemoveAppointedConcept(func, group, concept);
			else if (conceptAppointer is IDocumentGroup docGroup)
				return _source.DocumentGroupLogger.LogRemoveAppointedConcept(func, docGroup, concept);
			else if (conceptAppointer is IViewpointGroup viewpointGroup)
				return _source.ViewpointGroupLogger.LogRemoveAppointedConcept(func, viewpointGroup, concept);
			else if (conceptAppointer is ILinkDefinition linkDef)
				return _source.LinkDefinitionLogger.LogRemoveAppointedConcept(func, linkDef, concept);
			// Fallback for unknown appointer kinds: the removal still runs and its result is
			// returned, but nothing is logged.
			return func();
		}

		/// <summary>
		/// Логирует изменения свойств выбранных концептов.
		/// <remarks>Метод позволяет отследить изменение значения свойства name и description </remarks>
		/// </summary>
		/// <typeparam name="T">Тип свойства.</typeparam>
		/// <param name="action">Действие, которое выполняется с объектом..</param>
		/// <param name="conceptAppointer">Объект</param>
		/// <param name="concept">Концепт, свойство которого меняем.</param>
		/// <param name="propertyName">Имя свойства name - для отображения в записи журнала событий.</param>
		/// <param name="oldValue">Текущее значение свойства.</param>
		/// <param name="newValue">Новое значение свойства.</param>
		public void LogAppointedConceptPropertyChanging<T>(Action action, IConceptAppointer conceptAppointer,
			IConcept concept, string propertyName, T oldValue, T newValue)
		{
			// Unlike adding and removing, there is no link-definition branch here, so a property
			// change through an ILinkDefinition lands in the unlogged fallback below.
			if (conceptAppointer is ICatalog cat)
				_source.CatalogLogger.LogAppointedConceptPropertyChanging(action, cat, concept, propertyName, oldValue,
					newValue);
			else if (conceptAppointer is IDocumentCatalog docCat)
				_source.DocumentCatalogLogger.LogAppointedConceptPropertyChanging(action, docCat, concept, propertyName,
					oldValue, newValue);
			else if (conceptAppointer is IViewpointCatalog viewpointCat)
				_source.ViewpointCatalogLogger.LogAppointedConceptPropertyChanging(action, viewpointCat, concept, propertyName,
					oldValue, newValue);
			else if (conceptAppointer is IGroup group)
				_source.GroupLogger.LogAppointedConceptPropertyChanging(action, group, concept, propertyName, oldValue,
					newValue);
			else if (conceptAppointer is IDocumentGroup docGroup)
				_source.DocumentGroupLogger.LogAppointedConceptPropertyChanging(action, docGroup, concept, propertyName,
					oldValue, newValue);
			else if (conceptAppointer is IViewpointGroup viewpointGroup)
				_source.ViewpointGroupLogger.LogAppointedConceptPropertyChanging(action, viewpointGroup, concept,
					propertyName, oldValue, newValue);
			else
				action();
		}
	}
}
