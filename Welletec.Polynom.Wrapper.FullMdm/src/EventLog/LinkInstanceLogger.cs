/*
 * Wraps each operation on a link instance's properties, formulas, contracts and dynamic
 * properties. It runs the delegate passed in by the caller, writes a success record to the event
 * log through the shared EventLogger, and on an exception writes an error record and rethrows.
 * Every record is tied to the link's source linkable item: its object id, its type id, and the id
 * of the reference that owns its catalog. Each public method builds a text fragment naming the
 * link and both of its ends, and all of them use it in their messages. Property value changes are
 * handed to PropertyOwnerLogger. Evaluation compares value snapshots taken before and after the
 * delegate and writes no record when they match.
 */
using System;

using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Логгер операций над экземпляром связи
    /// </summary>
    public class LinkInstanceLogger
    {
        /// <summary>
        /// Receives every record this class writes; several instances can share it, since it is
        /// passed in from outside.
        /// </summary>
        private readonly EventLogger _logger;

        /// <summary>
        /// Nullable and passed through unchanged to PropertyOwnerLogger's value formatting and
        /// change logging, so nothing here depends on it being present.
        /// </summary>
        private readonly ICommonModelRegistry? _commonModelRegistry;

        /// <summary>
        /// Used to format the contract part of evaluation messages and handed to
        /// PropertyOwnerLogger for value changes.
        /// </summary>
        private readonly IConcept _ownConcept;

        /// <summary>Конструктор</summary>
        public LinkInstanceLogger(EventLogger logger, IConcept ownConcept, ICommonModelRegistry? commonModelRegistry)
        {
            // No argument is checked, so a null logger or source chain only fails later, when a
            // method first touches it.
            _logger = logger;
            _ownConcept = ownConcept;
            _commonModelRegistry = commonModelRegistry;
        }

        /// <summary>Возвращает уникальный идентификатор спаппарата СПР, которому принадлежит <paramref name="linkable"/>.</summary>
        private Guid GetReferenceId(ILinkable linkable) => linkable.OwnerGroup.ParentCatalog.Reference.Id;

        /// <summary>Записывает в журнал регистрации событий изменения значения свойства экземпляра связи.</summary>
        /// <param name="changingAction">Текущее действие по изменению значения свойства связи.</param>
        /// <param name="linkInstance">Экземпляр связи (свойство).</param>
        /// <param name="propertyQualifier">Квалификатор свойства.</param>
        /// <param name="oldValue">Старое значение свойства.</param>
        /// <param name="oldMeasureUnit">Старая единица измерения.</param>
        /// <param name="newValue">Новое значение свойства.</param>
        /// <param name="newMeasureUnit">Новая единица измерения.</param>
        public void LogPropertyValueChanging(
            Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
            ILinkInstance linkInstance, IPropertyQualifier propertyQualifier,
            IPropertyValueProxy? oldValue, IMeasureUnit oldMeasureUnit, IPropertyValueProxy? newValue, IMeasureUnit newMeasureUnit)
        {
            // Only the source side supplies ids and the reference id; the destination side appears
            // only inside the name fragment.
            var sourceLinkable = linkInstance.SourceLinkableItem;
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            // The whole log-and-run sequence happens in PropertyOwnerLogger. This method only adds
            // the link-specific pieces: the reference id, the name fragment, the source item and
            // the event kinds used for link instances.
            PropertyOwnerLogger.LogPropertyValueChanging(
                changingAction, linkInstance, propertyQualifier, oldValue, oldMeasureUnit, newValue, newMeasureUnit,
                GetReferenceId(sourceLinkable), linkInstanceNamePart, sourceLinkable,
                new[]
                {
                    EventKind.PropertyValueChanged, EventKind.SettingDisplayKindIntoPropertyValue,
                    EventKind.SettingPropertyValueOfUseCategoryType, EventKind.SettingPropertyValueOfCollectionUseType
                },
                _logger, _ownConcept, true, _commonModelRegistry);
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции вычисления значения свойства экземпляра связи.</summary>
        /// <param name="evaluatingAction">Действие выполнения операции вычисления значения свойства.</param>
        /// <param name="property">Вычисляемое свойство.</param>
        /// <param name="linkInstance">Экземпляр связи.</param>
        public void LogPropertyValueEvaluating(Action evaluatingAction, IConceptualProperty property, ILinkInstance linkInstance)
        {
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            var sourceLinkable = linkInstance.SourceLinkableItem;
            // These values are computed outside the try so the catch block can use them. An
            // exception thrown while computing them is not logged here.
            var contractPart = PropertyOwnerLogger.FormatContractPart(property.Qualifier, _ownConcept);
            var propertyDisplayName = PropertyOwnerLogger.FormatPropertyDisplayName(property.Qualifier);
            var referenceId = GetReferenceId(sourceLinkable);

            try
            {
                // The old value is taken as a proxy before the action runs, because property.Value
                // is read again afterwards and the two proxies are compared.
                var oldValue = property.Value?.ToProxy();
                var oldMeasureUnit = property.MeasureUnit;
                var oldValuePart = PropertyOwnerLogger.FormatValuePart(oldValue, oldMeasureUnit, _commonModelRegistry);

                // This is the only point where the evaluation actually happens. Any exception from
                // it, or from the formatting above, goes to the catch block.
                evaluatingAction();

                var newValue = property.Value?.ToProxy();
                // The new value is formatted with the measure unit read before the action, not
                // with the property's unit after evaluation.
                var newValuePart = PropertyOwnerLogger.FormatValuePart(newValue, oldMeasureUnit, _commonModelRegistry);
                // Matching snapshots mean nothing is logged. For example, if the value is null
                // both before and after, Equals(null, null) is true and the method returns without
                // a record.
                if (Equals(oldValue, newValue))
                    return;

                EventKind eventKind;
                string[] eventParts;
                // When the old value is null, the new value decides whether values may appear in
                // the message. For example, an old null and a new proxy means CanLogPropertyValue
                // is checked on the new proxy.
                if (PropertyOwnerLogger.CanLogPropertyValue(oldValue ?? newValue))
                {
                    // This kind carries five parts, ending with the formatted old and new values.
                    eventKind = EventKind.CompletedCalculatingProperty;
                    eventParts = new[] { propertyDisplayName, contractPart, linkInstanceNamePart, oldValuePart, newValuePart };
                }
                else
                {
                    // This kind leaves out both value parts, so the record names only the
                    // property, the contract and the link.
                    eventKind = EventKind.CompletedCalculatingPropertyWithoutValues;
                    eventParts = new[] { propertyDisplayName, contractPart, linkInstanceNamePart };
                }

                _logger.AddEventRecord(eventKind, eventParts, sourceLinkable.ObjectId, sourceLinkable.TypeId, referenceId);
            }
            catch (Exception ex)
            {
                // The exception message is added as a fourth part after the same three identifying
                // parts used for the value-less success record.
                var eventParts = new[] { propertyDisplayName, contractPart, linkInstanceNamePart, ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorCalculatingProperty, eventParts, sourceLinkable.ObjectId, sourceLinkable.TypeId, referenceId);
                // A bare throw keeps the original stack trace, so the caller still sees the
                // failure after it has been logged.
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции назначения формулы свойству экземпляра связи.</summary>
        /// <param name="settingAction">Действие выполнения операции назначения формулы свойству.</param>
        /// <param name="linkInstance">Экземпляр связи.</param>
        /// <param name="contractPropertySource">Источник свойства контракта.</param>
        /// <param name="oldFormula">Старая формула.</param>
        /// <param name="newFormula">Новая формула.</param>
        public void LogSettingFormulaToProperty(Action<IPropertyOwner, IContractPropertySource, IFormula?> settingAction,
            ILinkInstance linkInstance, IContractPropertySource contractPropertySource, IFormula? oldFormula, IFormula? newFormula)
        {
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            var linkable = linkInstance.SourceLinkableItem;
            var propertyDisplayName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            // An absent formula is written as the literal "<Null>", so clearing a formula shows up
            // in the log as a change to or from that marker.
            var oldName = oldFormula?.Name ?? "<Null>";
            var newName = newFormula?.Name ?? "<Null>";
            var objectId = linkable.ObjectId;
            var typeId = linkable.TypeId;
            var referenceId = GetReferenceId(linkable);

            try
            {
                // The link instance is passed as the property owner. Only the new formula goes to
                // the action; the old one is used just for the log text.
                settingAction(linkInstance, contractPropertySource, newFormula);

                // The order is link, property, contract, old formula name, new formula name. The
                // error record below uses the same order and adds the message.
                var parts = new[] { linkInstanceNamePart, propertyDisplayName, contractName, oldName, newName };
                _logger.AddEventRecord(EventKind.SettingFormulaToProperty, parts, objectId, typeId, referenceId);
            }
            catch (Exception ex)
            {
                var parts = new[] { linkInstanceNamePart, propertyDisplayName, contractName, oldName, newName, ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorSettingFormulaToProperty, parts, objectId, typeId, referenceId);
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции назначения признака "Использовать значение свойства для вычисления значения свойства" экземпляру связи.</summary>
        /// <param name="settingAction">Действие выполнения операции назначения признака "Использовать значение свойства для вычисления значения свойства".</param>
        /// <param name="linkInstance">Экземпляр связи.</param>
        /// <param name="contractPropertySource">Источник свойства контракта.</param>
        /// <param name="oldUsePropertyValue">Признак "Старое значение использования свойства для вычисления значения свойства".</param>
        /// <param name="newUsePropertyValue">Признак "Новое значение использования свойства для вычисления значения свойства".</param>
        public void LogSettingUsePropertyValueForEvaluationOfProperty(
            Action<IPropertyOwner, IContractPropertySource, bool> settingAction, ILinkInstance linkInstance,
            IContractPropertySource contractPropertySource, bool oldUsePropertyValue, bool newUsePropertyValue)
        {
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            var linkable = linkInstance.SourceLinkableItem;
            var propertyDisplayName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            // bool.ToString yields "True" or "False", and that text is written into the record
            // unchanged.
            var oldValueString = oldUsePropertyValue.ToString();
            var newValueString = newUsePropertyValue.ToString();
            var objectId = linkable.ObjectId;
            var typeId = linkable.TypeId;
            var referenceId = GetReferenceId(linkable);

            try
            {
                // The old flag is never passed to the action; it exists only so the record can
                // show the transition.
                settingAction(linkInstance, contractPropertySource, newUsePropertyValue);

                var parts = new[] { linkInstanceNamePart, propertyDisplayName, contractName, oldValueString, newValueString };
                _logger.AddEventRecord(EventKind.SettingUsePropertyValueForEvaluationOfProperty, parts, objectId, typeId, referenceId);
            }
            catch (Exception ex)
            {
                var parts = new[]
                            {
                                linkInstanceNamePart, propertyDisplayName, contractName, oldValueString, newValueString, ex.Message
                            };
                _logger.AddErrorRecord(EventKind.ErrorSettingUsePropertyValueForEvaluationOfProperty, parts, objectId, typeId, referenceId);
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции реализации собственного контракта экземпляром связи.</summary>
        /// <param name="realizingFunc">Функция выполнения операции реализации собственного контракта экземпляром связи.</param>
        /// <param name="linkInstance">Экземпляр связи.</param>
        /// <param name="contract">Контракт.</param>
        /// <returns>Реализатор контракта.</returns>
        public IContractRealization? LogRealizingOwnContract(
            Func<IPropertyOwner, IContract, IContractRealization?> realizingFunc, ILinkInstance linkInstance, IContract contract)
        {
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            var linkable = linkInstance.SourceLinkableItem;
            var contractName = contract.Name;
            var objectId = linkable.ObjectId;
            var typeId = linkable.TypeId;
            var referenceId = GetReferenceId(linkable);

            try
            {
                // EventKind.RealizationOfContract пишется только в случае успешной реализации контракта
                var contractRealization = linkInstance.GetContractRealization(contract);
                // An existing realization is returned right away. In that case realizingFunc is
                // not called and no success record is written.
                if (contractRealization != null)
                    return contractRealization;
#pragma warning disable CS0618 // Тип или член устарел
                // realizingFunc is only called when the link instance does not already have a
                // realization for this contract.
                contractRealization = realizingFunc(linkInstance, contract);
#pragma warning restore CS0618 // Тип или член устарел
                // A null result from realizingFunc counts as "not realized": null is returned and
                // no record is written.
                if (contractRealization == null)
                    return null;

                // A success record is written only after a non-null realization has been obtained,
                // so repeated calls for an already realized contract produce one record at most.
                _logger.AddEventRecord(EventKind.RealizationOfContract, new[] { linkInstanceNamePart, contractName }, objectId, typeId, referenceId);
                return contractRealization;
            }
            catch (Exception ex)
            {
                // This block also catches failures from GetContractRealization, not only from
                // realizingFunc, and logs both under the same error kind.
                _logger.AddEventRecord(EventKind.ErrorRealizationOfContract, new[] { linkInstanceNamePart, contractName, ex.Message }, objectId, typeId, referenceId);
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции дереализации собственного контракта экземпляром связи.</summary>
        /// <param name="derealizingFunc">Функция выполнения операции дереализации собственного контракта экземпляром связи.</param>
        /// <param name="linkInstance">Экземпляр связи.</param>
        /// <param name="contract">Контракт.</param>
        /// <returns>Признак дереализации контракта экземпляром связи.</returns>
        public bool LogDerealizingOwnContract(Func<IPropertyOwner, IContract, bool> derealizingFunc, ILinkInstance linkInstance, IContract contract)
        {
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            var linkable = linkInstance.SourceLinkableItem;
            var contractName = contract.Name;
            var objectId = linkable.ObjectId;
            var typeId = linkable.TypeId;
            var referenceId = GetReferenceId(linkable);

            try
            {
                // EventKind.DerealizationOfContract пишется только в случае успешной дереализации контракта
#pragma warning disable CS0618 // Тип или член устарел
                if (!derealizingFunc(linkInstance, contract))
#pragma warning restore CS0618 // Тип или член устарел
                    return false;

                // Reached only when derealizingFunc returns true. A false result returns false and
                // leaves no trace in the log.
                _logger.AddEventRecord(EventKind.DerealizationOfContract, new[] { linkInstanceNamePart, contractName }, objectId, typeId, referenceId);
                return true;
            }
            catch (Exception ex)
            {
                // The error record repeats the link and contract parts and adds the exception
                // message, then the exception propagates.
                _logger.AddEventRecord(EventKind.ErrorDerealizationOfContract, new[] { linkInstanceNamePart, contractName, ex.Message }, objectId, typeId, referenceId);
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции добавления динамического свойства в экземпляр связи.</summary>
        /// <param name="addDynamicPropertyAction">Действие выполнения операции добавления динамического свойства в экземпляр связи.</param>
        /// <param name="linkInstance">Экземпляр связи.</param>
        /// <param name="contractPropertySource">Источник свойства контракта.</param>
        public void LogAddDynamicProperty(Action<IPropertyOwner, IContractPropertySource> addDynamicPropertyAction, ILinkInstance linkInstance, IContractPropertySource contractPropertySource)
        {
            var linkInstanceNamePart = GetLinkInstanceNamePart(linkInstance);

            var linkable = linkInstance.SourceLinkableItem;
            var propertyDisplayName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            var objectId = linkable.ObjectId;
            var typeId = linkable.TypeId;
            var referenceId = GetReferenceId(linkable);

            try
            {
                // The link instance is passed as the owner that receives the dynamic property. The
                // success record follows only if this call returns normally.
                addDynamicPropertyAction(linkInstance, contractPropertySource);

                var parts = new[] { linkInstanceNamePart, propertyDisplayName, contractName };
                _logger.AddEventRecord(EventKind.AddingDynamicPropertyToLinkInstance, parts, objectId, typeId, referenceId);
            }
            catch (Exception ex)
            {
                var parts = new[] { linkInstanceNamePart, propertyDisplayName, contractName, ex.Message };
                // The error kind is specific to link instances. Its parts are the success parts
                // plus the exception message.
                _logger.AddEventRecord(EventKind.ErrorAddingDynamicPropertyToLinkInstance, parts, objectId, typeId, referenceId);
                throw;
            }
        }

        // Возвращает характеризующую этот экземпляр связи в рамках операции часть сообщения журнала регистрации событий.
        private static string GetLinkInstanceNamePart(ILinkInstance linkInstance)
        {
            // The fragment is built from both ends of the link, so it names the link the same way
            // whichever operation is being logged.
            var sourceItem = linkInstance.SourceLinkableItem;
            var destinationItem = linkInstance.DestinationLinkableItem;
            // When an end has no linked element, its absolute code is used instead.
            var sourceName = sourceItem.LinkedElement?.Name ?? sourceItem.AbsoluteCode;
            var destinationName = destinationItem.LinkedElement?.Name ?? destinationItem.AbsoluteCode;
            // The link's name is taken from the definition reached through the destination link's
            // definition end.
            var linkInstanceName = linkInstance.DestinationLink.LinkDefinitionEnd.Definition.Name;
            // Example: a definition named Pipe, a source with no element and code X1, and a
            // destination element named Valve give "Pipe", the BetweenObjects text, "X1", the And
            // text, then "Valve", with each name in quotes.
            return $"\"{linkInstanceName}\" {StringResources.BetweenObjects} \"{sourceName}\" {StringResources.And} \"{destinationName}\"";
        }
    }
}
