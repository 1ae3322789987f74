using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using IConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
using System.Collections.Generic;
using System;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using IConceptAppointer = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр создания операций.
    /// </summary>
    public interface IAsyncOperationRegistry
    {
        /// <summary>
        /// Создание асинхронной операции обновления таблицы.
        /// </summary>
        IAsyncOperation CreateUpdateTableAsyncOperation(ITable table);

        /// <summary>
        /// Создание асинхронной операции генерации таблицы.
        /// </summary>
        IAsyncOperation<ITable> CreateTableAsyncOperation(IBaseGroup baseGroup);

        /// <summary>
        /// Создание асинхронной операции генерации таблицы.
        /// </summary>
        IAsyncOperation<ITable> CreateTableAsyncOperation(IConceptAppointer conceptAppointer,
            Func<IModelCollection<IModelObject>> items);

        /// <summary>
        /// Создание асинхронной операции генерации таблицы.
        /// </summary>
        IAsyncOperation<ITable> CreateTableAsyncOperation(IList<IConcept> concepts,
            Func<IModelCollection<IModelObject>> items);

        /// <summary>
        /// Создание асинхронной операции назначения права доступа к объекту "Справочник" группы.
        /// </summary>
        IAsyncOperation<IStructureRight> CreateAddCatalogRightAsyncOperation(IStructureSecurity structureSecurity,
            ISecurityAccessSubject securityAccessSubject);

        /// <summary>
        /// Создание асинхронной операции назначения права доступа к объекту "Ссылочный справочник" группе.
        /// </summary>
        IAsyncOperation<IReferenceRight> CreateAddReferenceRightAsyncOperation(IReferenceSecurity referenceSecurity,
            ISecurityAccessSubject securityAccessSubject);

        /// <summary>
        /// Создание асинхронной операции удаления назначения права доступа к объекту "Ссылочный справочник" группе.
        /// </summary>
        IAsyncOperation RemoveAddReferenceRightAsyncOperation(IReferenceSecurity referenceSecurity,
            ISecurityAccessSubject securityAccessSubject);

        /// <summary>
        /// Создание асинхронной операции удаления назначения права доступа к объекту "Справочник" группе.
        /// </summary>
        IAsyncOperation CreateRemoveCatalogRightAsyncOperation(ICatalogSecurity catalogSecurity,
            ISecurityAccessSubject securityAccessSubject);

        /// <summary>
        /// Создание асинхронной операции изменения мер величин.
        /// </summary>
        IAsyncOperation CreateChangeMeasureEntityOfPropertyDefinitionAsyncOperation(
            IDoublePropertyDefinition doublePropertyDefinition, IMeasureEntity measureEntity,
            IMeasureUnit measureUnit);

        /// <summary>
        /// Создание асинхронной операции вычисления формулы по назначению формулы.
        /// </summary>
        IAsyncOperation CreateEvaluateAppointerFormulaAsyncOperation(IFormulaAppointer formulaAppointer);

        /// <summary>
        /// Создание асинхронной операции вычисления формулы.
        /// </summary>
        IAsyncOperation CreateEvaluateFormulaAsyncOperation(IFormula formula);

        /// <summary>
        /// Создание асинхронной операции загрузки полнотекстового индекса.
        /// </summary>
        IAsyncOperation CreateLoadFullTextIndexAsyncOperation();

        /// <summary>
        /// Создание асинхронной операции "Пересчитать все права доступа".
        /// </summary>
        IAsyncOperation CreateRecalculateAllRightsAsyncOperation();

        /// <summary>
        /// Создание асинхронной операции "Сбросить признак уникальности свойства".
        /// </summary>
        IAsyncOperation CreateResetIsUniquePropertyAsyncOperation(IContractPropertySource contractPropertySource);

        /// <summary>
        /// Создание асинхронной операции "Установить единицу измерения для всех значений свойства".
        /// </summary>
        IAsyncOperation CreateSetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation(
            IContractPropertySource contractPropertySource);

        /// <summary>
        /// Создание асинхронной операции "сбросить признак уникальности в таблице для свойства".
        /// </summary>
        IAsyncOperation CreateResetIsUniqueInTablePropertyAsyncOperation(
            ITablePropertyDefinitionColumn tablePropertyDefinitionColumn);

        /// <summary>
        /// Создание асинхронной операции "установить признак уникальности в таблице для свойства".
        /// </summary>
        IAsyncOperation CreateSetIsUniqueInTablePropertyAsyncOperation(
            ITablePropertyDefinitionColumn tablePropertyDefinitionColumn);

        /// <summary>
        /// Создание асинхронной операции "установить признак уникальности свойства".
        /// </summary>
        IAsyncOperation CreateSetIsUniquePropertyAsyncOperation(IContractPropertySource contractPropertySource);
    }
}
