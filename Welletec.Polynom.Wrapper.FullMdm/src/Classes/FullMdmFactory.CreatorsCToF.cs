using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
/// Фабрика полных моделей
/// </summary>
public partial class FullMdmFactory : IFullMdmFactory
{
    #region IFullMdmFactory
    
    /// <summary>
    /// Возвращает экземпляр <see cref="IComplexCondition"/> на основе <see cref="Properties.Extensions.Model.Search.IComplexCondition"/>
    /// </summary>
    /// <param name="wrapperComplexCondition">Модель оболочки, которую требуется обернуть</param>
    public IComplexCondition CreateComplexCondition(Properties.Extensions.Model.Search.IComplexCondition wrapperComplexCondition)
    {
        // The constructor call sits inside a delegate, so a ComplexCondition is built only if
        // Ensure invokes it. Passing an already constructed object would build a new wrapper on
        // every call, even when Ensure does not use it.
        return Ensure(wrapperComplexCondition, () =>
        {
            // The delegate captures the parameter and reads ObjectIdMapper when Ensure invokes it,
            // not when CreateComplexCondition is entered. If ObjectIdMapper changes in between,
            // the later value is used.
            return new ComplexCondition(wrapperComplexCondition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IConcept"/> на основе <see cref="Properties.Extensions.Model.Concepts.IConcept"/>
    /// </summary>
    /// <param name="wrapperConcept">Модель оболочки, которую требуется обернуть</param>
    public IConcept CreateConcept(Properties.Extensions.Model.Concepts.IConcept wrapperConcept)
    {
        // The parameter type is fully qualified because the unqualified IConcept in this file
        // resolves to the full-model interface returned here, not to the wrapped one.
        return Ensure(wrapperConcept, () =>
        {
            // Every wrapper gets the same _registry and _subscriptionsManager as every other
            // wrapper from this factory. A wrapper built with different ones would not share their
            // state.
            return new Concept(wrapperConcept, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IConceptClassificationTree"/> на основе <see cref="Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree"/>
    /// </summary>
    /// <param name="wrapperConceptClassificationTree">Модель оболочки, которую требуется обернуть</param>
    public IConceptClassificationTree CreateConceptClassificationTree(
        Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree wrapperConceptClassificationTree)
    {
        // The parameter is the concrete ConceptClassificationTree class, not an interface.
        // Whatever Ensure keys on therefore comes from that class.
        return Ensure(wrapperConceptClassificationTree, () =>
        {
            // The unqualified name here resolves to the full-model ConceptClassificationTree. The
            // wrapped type of the same name is reachable only through its full namespace.
            return new ConceptClassificationTree(wrapperConceptClassificationTree, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IConceptPropertySource"/> на основе <see cref="Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource"/>
    /// </summary>
    /// <param name="wrapperConceptPropertySource">Модель оболочки, которую требуется обернуть</param>
    public IConceptPropertySource CreateConceptPropertySource(
        Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource wrapperConceptPropertySource)
    {
        return Ensure(wrapperConceptPropertySource, () =>
        {
            return new ConceptPropertySource(wrapperConceptPropertySource, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IConceptPropertySourceTree"/> на основе <see cref="Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourceTree"/>
    /// </summary>
    /// <param name="wrapperConceptPropertySourceTree">Модель оболочки, которую требуется обернуть</param>
    public IConceptPropertySourceTree CreateConceptPropertySourceTree(
        Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourceTree wrapperConceptPropertySourceTree)
    {
        return Ensure(wrapperConceptPropertySourceTree, () =>
        {
            return new ConceptPropertySourceTree(wrapperConceptPropertySourceTree, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IContractRealization"/> на основе <see cref="Properties.Extensions.Model.Contracts.IContractRealization"/>
    /// </summary>
    /// <param name="wrapperContractRealization">Модель оболочки, которую требуется обернуть</param>
    public IContractRealization CreateContractRealization(Properties.Extensions.Model.Contracts.IContractRealization wrapperContractRealization)
    {
        return Ensure(wrapperContractRealization, () =>
        {
            return new ContractRealization(wrapperContractRealization, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDataPatch"/> на основе <see cref="Storage.Extensions.Model.IDataPatch"/>
    /// </summary>
    /// <param name="wrapperDataPatch">Модель оболочки, которую требуется обернуть</param>
    public IDataPatch CreateDataPatch(Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch wrapperDataPatch)
    {
        // This type comes from the Storage namespace rather than Properties. The same Ensure path
        // serves models from every namespace.
        return Ensure(wrapperDataPatch, () =>
        {
            return new DataPatch(wrapperDataPatch, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDateTimePropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperDateTimePropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IDateTimePropertyDefinition CreateDateTimePropertyDefinition(
        Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition wrapperDateTimePropertyDefinition)
    {
        return Ensure(wrapperDateTimePropertyDefinition, () => 
        {
            return new DateTimePropertyDefinition(wrapperDateTimePropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDateTimePropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue"/>
    /// </summary>
    /// <param name="wrapperDateTimePropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IDateTimePropertyValue CreateDateTimePropertyValue(
        Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue wrapperDateTimePropertyValue)
    {
        return Ensure(wrapperDateTimePropertyValue, () =>
        {
            return new DateTimePropertyValue(wrapperDateTimePropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDepartment"/> на основе <see cref="Security.Extensions.Model.IDepartment"/>
    /// </summary>
    /// <param name="wrapperDepartment">Модель оболочки, которую требуется обернуть</param>
    public IDepartment CreateDepartment(Security.Extensions.Model.IDepartment wrapperDepartment)
    {
        return Ensure(wrapperDepartment, () =>
        {
            return new Department(wrapperDepartment, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDocument"/> на основе <see cref="Properties.Extensions.Model.Documents.IDocument"/>
    /// </summary>
    /// <param name="wrapperDocument">Модель оболочки, которую требуется обернуть</param>
    public IDocument CreateDocument(Properties.Extensions.Model.Documents.IDocument wrapperDocument)
    {
        return Ensure(wrapperDocument, () =>
        {
            return new Document(wrapperDocument, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDocumentCatalog"/> на основе <see cref="Properties.Extensions.Model.Documents.IDocumentCatalog"/>
    /// </summary>
    /// <param name="wrapperDocumentCatalog">Модель оболочки, которую требуется обернуть</param>
    public IDocumentCatalog CreateDocumentCatalog(Properties.Extensions.Model.Documents.IDocumentCatalog wrapperDocumentCatalog)
    {
        return Ensure(wrapperDocumentCatalog, () =>
        {
            return new DocumentCatalog(wrapperDocumentCatalog, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDocumentGroup"/> на основе <see cref="Properties.Extensions.Model.Documents.IDocumentGroup"/>
    /// </summary>
    /// <param name="wrapperDocumentGroup">Модель оболочки, которую требуется обернуть</param>
    public IDocumentGroup CreateDocumentGroup(Properties.Extensions.Model.Documents.IDocumentGroup wrapperDocumentGroup)
    {
        return Ensure(wrapperDocumentGroup, () =>
        {
            return new DocumentGroup(wrapperDocumentGroup, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDoublePropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperDoublePropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IDoublePropertyDefinition CreateDoublePropertyDefinition(
        Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition wrapperDoublePropertyDefinition)
    {
        return Ensure(wrapperDoublePropertyDefinition, () =>
        {
            return new DoublePropertyDefinition(wrapperDoublePropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IDoublePropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue"/>
    /// </summary>
    /// <param name="wrapperDoublePropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IDoublePropertyValue CreateDoublePropertyValue(
        Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue wrapperDoublePropertyValue)
    {
        return Ensure(wrapperDoublePropertyValue, () =>
        {
            return new DoublePropertyValue(wrapperDoublePropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IElement"/> на основе <see cref="Properties.Extensions.Model.StandardReferences.IElement"/>
    /// </summary>
    /// <param name="wrapperElement">Модель оболочки, которую требуется обернуть</param>
    public IElement CreateElement(Properties.Extensions.Model.StandardReferences.IElement wrapperElement)
    {
        return Ensure(wrapperElement, () =>
        {
            return new Element(wrapperElement, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IElementFactory"/> на основе <see cref="Properties.Extensions.Model.ElementFactories.IElementFactory"/>
    /// </summary>
    /// <param name="wrapperElementFactory">Модель оболочки, которую требуется обернуть</param>
    public IElementFactory CreateElementFactory(Properties.Extensions.Model.ElementFactories.IElementFactory wrapperElementFactory)
    {
        return Ensure(wrapperElementFactory, () =>
        {
            return new ElementFactory(wrapperElementFactory, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IElementFactoryTable"/> на основе <see cref="Properties.Extensions.Model.ElementFactories.IElementFactoryTable"/>
    /// </summary>
    /// <param name="wrapperElementFactoryTable">Модель оболочки, которую требуется обернуть</param>
    public IElementFactoryTable CreateElementFactoryTable(
        Properties.Extensions.Model.ElementFactories.IElementFactoryTable wrapperElementFactoryTable)
    {
        return Ensure(wrapperElementFactoryTable, () =>
        {
            return new ElementFactoryTable(wrapperElementFactoryTable, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IElementFactoryTableRow"/> на основе <see cref="Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow"/>
    /// </summary>
    /// <param name="wrapperElementFactoryTableRow">Модель оболочки, которую требуется обернуть</param>
    public IElementFactoryTableRow CreateElementFactoryTableRow(
        Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow wrapperElementFactoryTableRow)
    {
        return Ensure(wrapperElementFactoryTableRow, () =>
        {
            return new ElementFactoryTableRow(wrapperElementFactoryTableRow, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IElementLinksTree"/> на основе <see cref="Properties.Extensions.Model.Links.TreeView.ElementLinksTree"/>
    /// </summary>
    /// <param name="wrapperElementLinksTree">Модель оболочки, которую требуется обернуть</param>
    public IElementLinksTree CreateElementLinksTree(
        Properties.Extensions.Model.Links.TreeView.ElementLinksTree wrapperElementLinksTree)
    {
        // The tree views are passed as concrete classes, like the concept, event log, favorites
        // and formula trees.
        return Ensure(wrapperElementLinksTree, () =>
        {
            return new ElementLinksTree(wrapperElementLinksTree, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumBoolItem"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem"/>
    /// </summary>
    /// <param name="wrapperEnumBoolItem">Модель оболочки, которую требуется обернуть</param>
    public IEnumBoolItem CreateEnumBoolItem(Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem wrapperEnumBoolItem)
    {
        return Ensure(wrapperEnumBoolItem, () =>
        {
            return new EnumBoolItem(wrapperEnumBoolItem, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumBoolPropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperEnumBoolPropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IEnumBoolPropertyDefinition CreateEnumBoolPropertyDefinition(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition wrapperEnumBoolPropertyDefinition)
    {
        return Ensure(wrapperEnumBoolPropertyDefinition, () =>
        {
            return new EnumBoolPropertyDefinition(wrapperEnumBoolPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumBoolPropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue"/>
    /// </summary>
    /// <param name="wrapperEnumBoolPropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IEnumBoolPropertyValue CreateEnumBoolPropertyValue(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue wrapperEnumBoolPropertyValue)
    {
        return Ensure(wrapperEnumBoolPropertyValue, () =>
        {
            return new EnumBoolPropertyValue(wrapperEnumBoolPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumDoubleItem"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem"/>
    /// </summary>
    /// <param name="wrapperEnumDoubleItem">Модель оболочки, которую требуется обернуть</param>
    public IEnumDoubleItem CreateEnumDoubleItem(Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem wrapperEnumDoubleItem)
    {
        return Ensure(wrapperEnumDoubleItem, () =>
        {
            return new EnumDoubleItem(wrapperEnumDoubleItem, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumDoublePropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperEnumDoublePropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IEnumDoublePropertyDefinition CreateEnumDoublePropertyDefinition(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition wrapperEnumDoublePropertyDefinition)
    {
        return Ensure(wrapperEnumDoublePropertyDefinition, () =>
        {
            return new EnumDoublePropertyDefinition(wrapperEnumDoublePropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumDoublePropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue"/>
    /// </summary>
    /// <param name="wrapperEnumDoublePropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IEnumDoublePropertyValue CreateEnumDoublePropertyValue(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue wrapperEnumDoublePropertyValue)
    {
        return Ensure(wrapperEnumDoublePropertyValue, () =>
        {
            return new EnumDoublePropertyValue(wrapperEnumDoublePropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumIntItem"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem"/>
    /// </summary>
    /// <param name="wrapperEnumIntItem">Модель оболочки, которую требуется обернуть</param>
    public IEnumIntItem CreateEnumIntItem(Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem wrapperEnumIntItem)
    {
        return Ensure(wrapperEnumIntItem, () =>
        {
            return new EnumIntItem(wrapperEnumIntItem, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumIntPropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperEnumIntPropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IEnumIntPropertyDefinition CreateEnumIntPropertyDefinition(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition wrapperEnumIntPropertyDefinition)
    {
        return Ensure(wrapperEnumIntPropertyDefinition, () =>
        {
            return new EnumIntPropertyDefinition(wrapperEnumIntPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumIntPropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue"/>
    /// </summary>
    /// <param name="wrapperEnumIntPropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IEnumIntPropertyValue CreateEnumIntPropertyValue(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue wrapperEnumIntPropertyValue)
    {
        return Ensure(wrapperEnumIntPropertyValue, () =>
        {
            return new EnumIntPropertyValue(wrapperEnumIntPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumPropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperEnumPropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IEnumPropertyDefinition CreateEnumPropertyDefinition(
        Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition wrapperEnumPropertyDefinition)
    {
        return Ensure(wrapperEnumPropertyDefinition, () =>
        {
            return new EnumPropertyDefinition(wrapperEnumPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumPropertyDefinitionItem"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem"/>
    /// </summary>
    /// <param name="wrapperEnumPropertyDefinitionItem">Модель оболочки, которую требуется обернуть</param>
    public IEnumPropertyDefinitionItem CreateEnumPropertyDefinitionItem(
        Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem wrapperEnumPropertyDefinitionItem)
    {
        return Ensure(wrapperEnumPropertyDefinitionItem, () =>
        {
            return new EnumPropertyDefinitionItem(wrapperEnumPropertyDefinitionItem, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumPropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue"/>
    /// </summary>
    /// <param name="wrapperEnumPropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IEnumPropertyValue CreateEnumPropertyValue(
        Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue wrapperEnumPropertyValue)
    {
        return Ensure(wrapperEnumPropertyValue, () =>
        {
            return new EnumPropertyValue(wrapperEnumPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumStringItem"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem"/>
    /// </summary>
    /// <param name="wrapperEnumStringItem">Модель оболочки, которую требуется обернуть</param>
    public IEnumStringItem CreateEnumStringItem(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem wrapperEnumStringItem)
    {
        return Ensure(wrapperEnumStringItem, () =>
        {
            return new EnumStringItem(wrapperEnumStringItem, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumStringPropertyDefinition"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperEnumStringPropertyDefinition">Модель оболочки, которую требуется обернуть</param>
    public IEnumStringPropertyDefinition CreateEnumStringPropertyDefinition(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition wrapperEnumStringPropertyDefinition)
    {
        return Ensure(wrapperEnumStringPropertyDefinition, () =>
        {
            return new EnumStringPropertyDefinition(wrapperEnumStringPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumStringPropertyValue"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue"/>
    /// </summary>
    /// <param name="wrapperEnumStringPropertyValue">Модель оболочки, которую требуется обернуть</param>
    public IEnumStringPropertyValue CreateEnumStringPropertyValue(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue wrapperEnumStringPropertyValue)
    {
        return Ensure(wrapperEnumStringPropertyValue, () =>
        {
            return new EnumStringPropertyValue(wrapperEnumStringPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEnumWithDescriptionItem"/> на основе <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem"/>
    /// </summary>
    /// <param name="wrapperEnumWithDescriptionItem">Модель оболочки, которую требуется обернуть</param>
    public IEnumWithDescriptionItem CreateEnumWithDescriptionItem(
        Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem wrapperEnumWithDescriptionItem)
    {
        return Ensure(wrapperEnumWithDescriptionItem, () =>
        {
            return new EnumWithDescriptionItem(wrapperEnumWithDescriptionItem, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEvaluationPropertyInfo"/> на основе <see cref="Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo"/>
    /// </summary>
    /// <param name="wrapperEvaluationPropertyInfo">Модель оболочки, которую требуется обернуть</param>
    public IEvaluationPropertyInfo CreateEvaluationPropertyInfo(
        Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo wrapperEvaluationPropertyInfo)
    {
        return Ensure(wrapperEvaluationPropertyInfo, () =>
        {
            return new EvaluationPropertyInfo(wrapperEvaluationPropertyInfo, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEventLogRoot"/> на основе <see cref="EventLogRecords.Extensions.Model.IEventLogRoot"/>
    /// </summary>
    /// <param name="wrapperEventLogRoot">Модель оболочки, которую требуется обернуть</param>
    public IEventLogRoot CreateEventLogRoot(
        EventLogRecords.Extensions.Model.IEventLogRoot wrapperEventLogRoot)
    {
        // Event log models come from the EventLogRecords namespace, but they follow the same
        // create-through-delegate rule as the property models.
        return Ensure(wrapperEventLogRoot, () =>
        {
            return new EventLogRoot(wrapperEventLogRoot, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEventLogTree"/> на основе <see cref="EventLogRecords.Extensions.Model.TreeView.EventLogTree"/>
    /// </summary>
    /// <param name="wrapperEventLogTree">Модель оболочки, которую требуется обернуть</param>
    public IEventLogTree CreateEventLogTree(
        EventLogRecords.Extensions.Model.TreeView.EventLogTree wrapperEventLogTree)
    {
        return Ensure(wrapperEventLogTree, () =>
        {
            return new EventLogTree(wrapperEventLogTree, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IEventRecord"/> на основе <see cref="EventLogRecords.Extensions.Model.IEventRecord"/>
    /// </summary>
    /// <param name="wrapperEventRecord">Модель оболочки, которую требуется обернуть</param>
    public IEventRecord CreateEventRecord(
        EventLogRecords.Extensions.Model.IEventRecord wrapperEventRecord)
    {
        return Ensure(wrapperEventRecord, () =>
        {
            return new EventRecord(wrapperEventRecord, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IExternalAuthorization"/> на основе <see cref="Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization"/>
    /// </summary>
    /// <param name="wrapperExternalAuthorization">Модель оболочки, которую требуется обернуть</param>
    public IExternalAuthorization CreateExternalAuthorization(
        Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization wrapperExternalAuthorization)
    {
        // Security models, such as this one and Department, are wrapped with the same registry and
        // subscriptions as the property models.
        return Ensure(wrapperExternalAuthorization, () =>
        {
            return new ExternalAuthorization(wrapperExternalAuthorization, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFavoritesCatalog"/> на основе <see cref="Properties.Extensions.Model.Favorites.IFavoritesCatalog"/>
    /// </summary>
    /// <param name="wrapperFavoritesCatalog">Модель оболочки, которую требуется обернуть</param>
    public IFavoritesCatalog CreateFavoritesCatalog(
        Properties.Extensions.Model.Favorites.IFavoritesCatalog wrapperFavoritesCatalog)
    {
        return Ensure(wrapperFavoritesCatalog, () =>
        {
            return new FavoritesCatalog(wrapperFavoritesCatalog, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFavoritesGroup"/> на основе <see cref="Properties.Extensions.Model.Favorites.IFavoritesGroup"/>
    /// </summary>
    /// <param name="wrapperFavoritesGroup">Модель оболочки, которую требуется обернуть</param>
    public IFavoritesGroup CreateFavoritesGroup(
        Properties.Extensions.Model.Favorites.IFavoritesGroup wrapperFavoritesGroup)
    {
        return Ensure(wrapperFavoritesGroup, () =>
        {
            return new FavoritesGroup(wrapperFavoritesGroup, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFavoritesTree"/> на основе <see cref="Properties.Extensions.Model.Favorites.TreeView.FavoritesTree"/>
    /// </summary>
    /// <param name="wrapperFavoritesTree">Модель оболочки, которую требуется обернуть</param>
    public IFavoritesTree CreateFavoritesTree(
        Properties.Extensions.Model.Favorites.TreeView.FavoritesTree wrapperFavoritesTree)
    {
        return Ensure(wrapperFavoritesTree, () =>
        {
            return new FavoritesTree(wrapperFavoritesTree, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFile"/> на основе <see cref="Properties.Extensions.Model.Documents.IFile"/>
    /// </summary>
    /// <param name="wrapperFile">Модель оболочки, которую требуется обернуть</param>
    public IFile CreateFile(
        Properties.Extensions.Model.Documents.IFile wrapperFile)
    {
        // The argument is the Documents IFile model. The return type is the full-model IFile.
        return Ensure(wrapperFile, () =>
        {
            // File here resolves to the wrapper class taking four arguments. System.IO.File is
            // static and cannot be constructed, so this line depends on the nearer namespace's
            // File winning name lookup.
            return new File(wrapperFile, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFormula"/> на основе <see cref="Properties.Extensions.Model.Formulas.IFormula"/>
    /// </summary>
    /// <param name="wrapperFormula">Модель оболочки, которую требуется обернуть</param>
    public IFormula CreateFormula(
        Properties.Extensions.Model.Formulas.IFormula wrapperFormula)
    {
        return Ensure(wrapperFormula, () =>
        {
            return new Formula(wrapperFormula, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFormulaCatalog"/> на основе <see cref="Properties.Extensions.Model.Formulas.IFormulaCatalog"/>
    /// </summary>
    /// <param name="wrapperFormulaCatalog">Модель оболочки, которую требуется обернуть</param>
    public IFormulaCatalog CreateFormulaCatalog(
        Properties.Extensions.Model.Formulas.IFormulaCatalog wrapperFormulaCatalog)
    {
        return Ensure(wrapperFormulaCatalog, () =>
        {
            return new FormulaCatalog(wrapperFormulaCatalog, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFormulaGroup"/> на основе <see cref="Properties.Extensions.Model.Formulas.IFormulaGroup"/>
    /// </summary>
    /// <param name="wrapperFormulaGroup">Модель оболочки, которую требуется обернуть</param>
    public IFormulaGroup CreateFormulaGroup(
        Properties.Extensions.Model.Formulas.IFormulaGroup wrapperFormulaGroup)
    {
        return Ensure(wrapperFormulaGroup, () =>
        {
            return new FormulaGroup(wrapperFormulaGroup, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFormulaParameter"/> на основе <see cref="Properties.Extensions.Model.Formulas.IFormulaParameter"/>
    /// </summary>
    /// <param name="wrapperFormulaParameter">Модель оболочки, которую требуется обернуть</param>
    public IFormulaParameter CreateFormulaParameter(
        Properties.Extensions.Model.Formulas.IFormulaParameter wrapperFormulaParameter)
    {
        return Ensure(wrapperFormulaParameter, () =>
        {
            return new FormulaParameter(wrapperFormulaParameter, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFormulaTree"/> на основе <see cref="Properties.Extensions.Model.Formulas.TreeView.FormulaTree"/>
    /// </summary>
    /// <param name="wrapperFormulaTree">Модель оболочки, которую требуется обернуть</param>
    public IFormulaTree CreateFormulaTree(
        Properties.Extensions.Model.Formulas.TreeView.FormulaTree wrapperFormulaTree)
    {
        return Ensure(wrapperFormulaTree, () =>
        {
            return new FormulaTree(wrapperFormulaTree, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    /// <summary>
    /// Возвращает экземпляр <see cref="IFullMetaInformation"/> на основе <see cref="Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation"/>
    /// </summary>
    /// <param name="wrapperFullMetaInformation">Модель оболочки, которую требуется обернуть</param>
    public IFullMetaInformation CreateFullMetaInformation(
        Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation wrapperFullMetaInformation)
    {
        // The parameter comes from the Common namespace. The unqualified IFullMetaInformation is
        // the full-model type returned by this method.
        return Ensure(wrapperFullMetaInformation, () =>
        {
            // The constructor runs only when Ensure invokes the delegate. Any exception it throws
            // surfaces from that call, not from CreateFullMetaInformation's own code.
            return new FullMetaInformation(wrapperFullMetaInformation, _registry, _subscriptionsManager, ObjectIdMapper);
        });
    }

    #endregion
}
