using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Operations;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ColumnSource;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.RowSource;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using ITable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable;
using IConceptAppointer = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer;
using IConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Объект, создающий асинхронные операции.
    /// </summary>
    public class AsyncOperationRegistry : IAsyncOperationRegistry
    {
        /// <summary>
        /// Every operation built here receives the same three things from this registry: its
        /// SubscriptionsManager, its ObjectIdMapper and the registry itself. A new operation type
        /// should be given the same set so it behaves like the others.
        /// </summary>
        private readonly IFullMdmRegistry _registry;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="registry">Реестр.</param>
        public AsyncOperationRegistry(IFullMdmRegistry registry)
        {
            // Members of the registry are read each time an operation is created, not cached here.
            // Each operation therefore gets whatever the registry holds at that moment.
            _registry = registry;
        }

        /// <summary>
        /// Создать асинхронную операцию обновления <see cref="ITable"/>.
        /// </summary>
        /// <param name="table">Таблица.</param>
        /// <returns>Операция.</returns>
        public IAsyncOperation CreateUpdateTableAsyncOperation(ITable table)
        {
            return new UpdateTableAsyncOperation(table, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию создания <see cref="ITable"/>.
        /// </summary>
        /// <param name="baseGroup">Группа изделий.</param>
        /// <returns>Операция.</returns>
        public IAsyncOperation<ITable> CreateTableAsyncOperation(IBaseGroup baseGroup)
        {
            // This is a hard cast. If WrapperBaseGroup does not implement IConceptAppointer, the
            // call throws InvalidCastException before any operation exists.
            var conceptAppointer = (IConceptAppointer)baseGroup.WrapperBaseGroup;
            // WrapperItems is handed on as a delegate and not invoked here. The member list is
            // read only when the row source calls it.
            return CreateTableAsyncOperation(conceptAppointer, baseGroup.WrapperItems);
        }

        /// <summary>
        /// Создать асинхронную операцию создания <see cref="ITable"/>.
        /// </summary>
        /// <param name="conceptAppointer">Назначитель понятий группы изделий.</param>
        /// <param name="items">Состав.</param>>
        /// <returns>Операция.</returns>
        public IAsyncOperation<ITable> CreateTableAsyncOperation(IConceptAppointer conceptAppointer, System.Func<IModelCollection<IModelObject>> items)
        {
            // The row source and the column source share one SubscriptionsManager, so both sides
            // of the table react to the same change notifications.
            IOwnersTableRowSource rowSource = new OwnersTableMemberRowSource(_registry.SubscriptionsManager, conceptAppointer, items);
            // In this overload the column source gets the appointer and null for the concept list.
            // The concept-list overload below does the opposite, so exactly one of the two is
            // supplied.
            IOwnersTableColumnSource columnSource = new OwnersTableBaseGroupColumnSource(_registry.SubscriptionsManager, conceptAppointer, null, TableOptions.None);
            return CreateTableAsyncOperation(rowSource, columnSource);
        }

        /// <summary>
        /// Создать асинхронную операцию создания <see cref="ITable"/>.
        /// </summary>
        /// <param name="concepts">Список понятий.</param>
        /// <param name="items">Состав.</param>>
        /// <returns>Операция.</returns>
        public IAsyncOperation<ITable> CreateTableAsyncOperation(System.Collections.Generic.IList<IConcept> concepts, System.Func<IModelCollection<IModelObject>> items)
        {
            IOwnersTableRowSource rowSource = new OwnersTableMemberRowSource(_registry.SubscriptionsManager, concepts, items);
            // This mirrors the appointer overload: the appointer is null and the columns come from
            // the given concepts. TableOptions.None is used in both overloads.
            IOwnersTableColumnSource columnSource = new OwnersTableBaseGroupColumnSource(_registry.SubscriptionsManager, null, concepts, TableOptions.None);
            return CreateTableAsyncOperation(rowSource, columnSource);
        }

        /// <summary>
        /// This is the common path for both public table overloads. The same rowSource instance
        /// goes into the Table and, separately, into the operation.
        /// </summary>
        private IAsyncOperation<ITable> CreateTableAsyncOperation(IOwnersTableRowSource rowSource, IOwnersTableColumnSource columnSource)
        {
            // CheckProtectionCallbackFunc() is called now, and its result is passed to the Table.
            // The callback is therefore fixed when the operation is created.
            var table = new Table(_registry.PropertiesModelRegistry, _registry.SubscriptionsManager, rowSource, columnSource, _registry.Factory.CheckProtectionCallbackFunc());
            // The operation receives the object returned by Factory.CreateTable, not the raw Table
            // built on the line above.
            return new CreateTableAsyncOperation(_registry.Factory.CreateTable(table), rowSource, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию добавления <see cref="IStructureRight"/>.
        /// </summary>
        /// <param name="structureSecurity"><see cref="IStructureSecurity"/>.</param>
        /// <param name="securityAccessSubject"><see cref="ISecurityAccessSubject"/>.</param>
        /// <returns></returns>
        public IAsyncOperation<IStructureRight> CreateAddCatalogRightAsyncOperation(IStructureSecurity structureSecurity, ISecurityAccessSubject securityAccessSubject)
        {
            // Adding a right returns a typed operation carrying the new IStructureRight. The
            // removal operations below return plain IAsyncOperation with no result.
            return new AddCatalogRightAsyncOperation(structureSecurity, securityAccessSubject, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию добавления полномочия связи.
        /// </summary>
        /// <param name="referenceSecurity"><see cref="IReferenceSecurity"/>.</param>
        /// <param name="securityAccessSubject"><see cref="ISecurityAccessSubject"/>.</param>
        /// <returns></returns>
        public IAsyncOperation<IReferenceRight> CreateAddReferenceRightAsyncOperation(IReferenceSecurity referenceSecurity, ISecurityAccessSubject securityAccessSubject)
        {
            return new AddReferenceRightAsyncOperation(referenceSecurity, securityAccessSubject, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию удаления полномочия связи.
        /// </summary>
        /// <param name="referenceSecurity"><see cref="IReferenceSecurity"/>.</param>
        /// <param name="securityAccessSubject"><see cref="ISecurityAccessSubject"/>.</param>
        /// <returns>Операция удаления полномочия связи.</returns>
        public IAsyncOperation RemoveAddReferenceRightAsyncOperation(IReferenceSecurity referenceSecurity, ISecurityAccessSubject securityAccessSubject)
        {
            // This returns a RemoveReferenceRightAsyncOperation with the same arguments as the add
            // counterpart above.
            return new RemoveReferenceRightAsyncOperation(referenceSecurity, securityAccessSubject, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию удаления полномочия каталога.
        /// </summary>
        /// <param name="catalogSecurity"><see cref="ICatalogSecurity"/>.</param>
        /// <param name="securityAccessSubject"><see cref="ISecurityAccessSubject"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateRemoveCatalogRightAsyncOperation(ICatalogSecurity catalogSecurity, ISecurityAccessSubject securityAccessSubject)
        {
            return new RemoveCatalogRightAsyncOperation(catalogSecurity, securityAccessSubject, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию изменения единицы измерения у базовой модели вещественного параметра.
        /// </summary>
        /// <param name="doublePropertyDefinition"><see cref="IDoublePropertyDefinition"/>.</param>
        /// <param name="measureEntity"><see cref="IMeasureEntity"/>.</param>
        /// <param name="measureUnit"><see cref="IMeasureUnit"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateChangeMeasureEntityOfPropertyDefinitionAsyncOperation(IDoublePropertyDefinition doublePropertyDefinition, IMeasureEntity measureEntity, IMeasureUnit measureUnit)
        {
            // The measure entity and the unit are passed as separate arguments; this method does
            // not check that the unit belongs to the entity.
            return new ChangeMeasureEntityOfPropertyDefinitionAsyncOperation(doublePropertyDefinition, measureEntity, measureUnit, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию вычисления формулы назначения.
        /// </summary>
        /// <param name="formulaAppointer">Назначитель формулы<see cref="IFormulaAppointer"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateEvaluateAppointerFormulaAsyncOperation(IFormulaAppointer formulaAppointer)
        {
            return new EvaluateAppointerFormulaAsyncOperation(formulaAppointer, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию вычисления формулы объекта.
        /// </summary>
        /// <param name="formula">Формула <see cref="IFormula"/>.</param>
        /// <returns>Операция.</returns>
        public IAsyncOperation CreateEvaluateFormulaAsyncOperation(IFormula formula)
        {
            return new EvaluateFormulaAsyncOperation(formula, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию загрузки полнотекстового индекса.
        /// </summary>
        /// <returns>Операция.</returns>
        public IAsyncOperation CreateLoadFullTextIndexAsyncOperation()
        {
            // No arguments are taken; the operation works only with what it receives from the
            // registry.
            return new LoadFullTextIndexAsyncOperation(_registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию пересчета всех полномочий.
        /// </summary>
        /// <returns>Операция.</returns>
        public IAsyncOperation CreateRecalculateAllRightsAsyncOperation()
        {
            // Like the index load, this takes no target and gets only the shared registry
            // services.
            return new RecalculateAllRightsAsyncOperation(_registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию сброса уникальности.
        /// </summary>
        /// <param name="contractPropertySource"><see cref="IContractPropertySource"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateResetIsUniquePropertyAsyncOperation(IContractPropertySource contractPropertySource)
        {
            // This pairs with CreateSetIsUniquePropertyAsyncOperation and takes the same
            // IContractPropertySource argument.
            return new ResetIsUniquePropertyAsyncOperation(contractPropertySource, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию установки базовой единицы измерения у базовой модели вещественного параметра.
        /// </summary>
        /// <param name="contractPropertySource"><see cref="IContractPropertySource"/>.</param>
        /// <returns>Операция установки единицы измерения.</returns>
        public IAsyncOperation CreateSetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation(IContractPropertySource contractPropertySource)
        {
            return new SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation(contractPropertySource, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию сброса уникальности колонки в табличном параметре.
        /// </summary>
        /// <param name="tablePropertyDefinitionColumn"><see cref="ITablePropertyDefinitionColumn"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateResetIsUniqueInTablePropertyAsyncOperation(ITablePropertyDefinitionColumn tablePropertyDefinitionColumn)
        {
            // This pairs with CreateSetIsUniqueInTablePropertyAsyncOperation and acts on a single
            // table column rather than a whole property source.
            return new ResetIsUniqueInTablePropertyAsyncOperation(tablePropertyDefinitionColumn, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию установки уникальности колонки в табличном параметре.
        /// </summary>
        /// <param name="tablePropertyDefinitionColumn"><see cref="ITablePropertyDefinitionColumn"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateSetIsUniqueInTablePropertyAsyncOperation(ITablePropertyDefinitionColumn tablePropertyDefinitionColumn)
        {
            return new SetIsUniqueInTablePropertyAsyncOperation(tablePropertyDefinitionColumn, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }

        /// <summary>
        /// Создать асинхронную операцию установки уникальности.
        /// </summary>
        /// <param name="contractPropertySource"><see cref="IContractPropertySource"/>.</param>
        /// <returns></returns>
        public IAsyncOperation CreateSetIsUniquePropertyAsyncOperation(IContractPropertySource contractPropertySource)
        {
            return new SetIsUniquePropertyAsyncOperation(contractPropertySource, _registry.SubscriptionsManager, _registry.ObjectIdMapper, _registry);
        }
    }
}
