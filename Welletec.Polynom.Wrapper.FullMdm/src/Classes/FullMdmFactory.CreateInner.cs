/*
 * Turns an arbitrary model object into the result of a type-specific Create method by trying a
 * long, fixed sequence of runtime type tests. Each step casts the input with `as`. The first cast
 * that succeeds passes the typed reference to its matching Create call and returns that call's
 * result, so no later test runs for that object. Null input, and three types that are recognised
 * but not wrapped, give null. Any other object runs past every test and raises
 * ArgumentOutOfRangeException, so each type that callers hand in must appear somewhere in the
 * chain.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Classes;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public partial class FullMdmFactory : IFullMdmFactory, IWrappingFactory, IDisposable
    {
		/// <summary>
		/// Dispatch goes by runtime type, tested in source order, and the first match wins. One
		/// object can implement several of the tested interfaces, so the position of each test is
		/// part of the behaviour. Moving a block upward makes it capture objects that used to reach
		/// a later block. Each matched branch returns unconditionally, so a null coming back from a
		/// Create method reaches the caller as is. It does not fall through to the remaining tests.
		/// </summary>
		private object CreateInner (object objectToCreate)
		{
			// Every `as` cast on null yields null, and the closing `is` checks are false for null.
			// Without this early exit a null input would pass through the whole chain and end in
			// the ArgumentOutOfRangeException. Here it maps to null instead.
			if (objectToCreate == null)
			{
				return null;
			}
			
			// The cast succeeds for the named type and for anything derived from it or
			// implementing it. This test comes before the ClassificationTree test further down, so
			// an object that matches both goes to CreateScopeClassificationTree.
			var scopeClassificationTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree;
			if (scopeClassificationTree != null)
			{
                return CreateScopeClassificationTree(scopeClassificationTree);
            }
			
			// This test sits ahead of the mostly alphabetical run that follows. An object that
			// also matched a later interface, such as IApprovementStage, is still sent here,
			// because the first successful cast ends the method.
			var accountableSecurityElementsContainer = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer;
			if (accountableSecurityElementsContainer != null)
			{
                return CreateAccountableSecurityElementsContainer(accountableSecurityElementsContainer);
            }
			
			// IAppointedConcept is tested before IConcept and before IOverlappedAppointedConcept,
			// which come much lower. An object implementing IAppointedConcept together with either
			// of them reaches only CreateAppointedConcept.
			var appointedConcept = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept;
			if (appointedConcept != null)
			{
                return CreateAppointedConcept(appointedConcept);
            }
			
			// IRestrictedListUserOptions is tested well before IUserOptions and
			// IUserOptionsForRestrictedList near the end. An object that satisfies this interface
			// and one of those is handled here.
			var restrictedListUserOptions = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IRestrictedListUserOptions;
			if (restrictedListUserOptions != null)
			{
                return CreateRestrictedListUserOptions(restrictedListUserOptions);
            }
			
			// This test precedes the IFormula test. An object that is both an IAppointedFormula
			// and an IFormula is therefore wrapped as an appointed formula, and CreateFormula
			// never sees it.
			var appointedFormula = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula;
			if (appointedFormula != null)
			{
                return CreateAppointedFormula(appointedFormula);
            }
			
			// An object reaching this point has failed the four casts above. Only the first
			// successful test decides the wrapper, so adding an interface to a type can change
			// which Create method handles it.
			var approvementStage = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage;
			if (approvementStage != null)
			{
                return CreateApprovementStage(approvementStage);
            }
			
			// Property definition and value interfaces come in adjacent pairs from here on, and
			// the definition is tested first in each pair. An object implementing both
			// IBinaryPropertyDefinition and IBinaryPropertyValue is treated as a definition.
			var binaryPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition;
			if (binaryPropertyDefinition != null)
			{
                return CreateBinaryPropertyDefinition(binaryPropertyDefinition);
            }
			
			// Binary values are tested long before the generic IProperty further down. An object
			// that is both an IBinaryPropertyValue and an IProperty goes to
			// CreateBinaryPropertyValue.
			var binaryPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue;
			if (binaryPropertyValue != null)
			{
                return CreateBinaryPropertyValue(binaryPropertyValue);
            }
			
			// Same definition-before-value order as the binary pair, applied to boolean
			// properties.
			var booleanPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition;
			if (booleanPropertyDefinition != null)
			{
                return CreateBooleanPropertyDefinition(booleanPropertyDefinition);
            }
			
			// Only objects that failed the boolean definition cast above reach this value branch.
			var booleanPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue;
			if (booleanPropertyValue != null)
			{
                return CreateBooleanPropertyValue(booleanPropertyValue);
            }
			
			// IBusinessProcessCommand is tested here, apart from the business process interfaces
			// grouped at the end of the chain. An object that also implements one of those later
			// interfaces is wrapped as a command.
			var businessProcessCommand = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand;
			if (businessProcessCommand != null)
			{
                return CreateBusinessProcessCommand(businessProcessCommand);
            }
			
			// The display item test runs before its Stored counterpart. An object implementing
			// both IBusinessProcessDisplayItem and IBusinessProcessDisplayItemStored is handled
			// here.
			var businessProcessDisplayItem = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem;
			if (businessProcessDisplayItem != null)
			{
                return CreateBusinessProcessDisplayItem(businessProcessDisplayItem);
            }
			
			// CreateBusinessProcessDisplayItemStored receives only objects that do not implement
			// IBusinessProcessDisplayItem, because that cast is tried first.
			var businessProcessDisplayItemStored = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored;
			if (businessProcessDisplayItemStored != null)
			{
                return CreateBusinessProcessDisplayItemStored(businessProcessDisplayItemStored);
            }
			
			// ICatalog is tested before every specialised catalog interface below: document,
			// favorites, formula, link definition, property definition and viewpoint catalogs. An
			// object implementing ICatalog plus any of them is wrapped by CreateCatalog.
			var catalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog;
			if (catalog != null)
			{
                return CreateCatalog(catalog);
            }
			
			// The catalogization security interfaces are spread through the chain in alphabetical
			// order. Catalog security is tested here, and group, reference and structure rights
			// and securities come later. None of them overlap by position.
			var catalogSecurity = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity;
			if (catalogSecurity != null)
			{
                return CreateCatalogSecurity(catalogSecurity);
            }
			
			// Of the tree types, only ScopeClassificationTree is tested earlier. The concept, link
			// definition, measure and property definition classification trees are all tested
			// later. Any of them that is also a ClassificationTree is routed here rather than to
			// its own Create method.
			var classificationTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree;
			if (classificationTree != null)
			{
                return CreateClassificationTree(classificationTree);
            }
			
			// Color definition comes before color value, matching the pair order used for the
			// other base property kinds.
			var colorPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyDefinition;
			if (colorPropertyDefinition != null)
			{
                return CreateColorPropertyDefinition(colorPropertyDefinition);
            }
			
			// Reached only by objects that failed the color definition cast above.
			var colorPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyValue;
			if (colorPropertyValue != null)
			{
                return CreateColorPropertyValue(colorPropertyValue);
            }
			
			// The comparing condition definition and its End interface are tested in that order.
			// An object implementing both is wrapped by CreateComparingConditionDefinition.
			var comparingConditionDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinition;
			if (comparingConditionDefinition != null)
			{
                return CreateComparingConditionDefinition(comparingConditionDefinition);
            }
			
			// The ComparingConditionDefinitionMetadata type checked at the very end of the method
			// is separate from these two interfaces. If it matches neither of them, it reaches the
			// closing `is` test and yields null.
			var comparingConditionDefinitionEnd = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinitionEnd;
			if (comparingConditionDefinitionEnd != null)
			{
                return CreateComparingConditionDefinitionEnd(comparingConditionDefinitionEnd);
            }
			
			// The specific condition kinds come next: comparing and compatibility conditions, each
			// for an element and for a property value, then the complex condition.
			// ISimpleCondition and IStoredCondition are tested much later, so a condition that
			// also implements one of those goes to its specific Create method here.
			var comparingConditionForElement = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForElement;
			if (comparingConditionForElement != null)
			{
                return CreateComparingConditionForElement(comparingConditionForElement);
            }
			
			// An object implementing both IComparingConditionForElement and
			// IComparingConditionForPropValue is wrapped as the element form, because that cast is
			// tried one block earlier.
			var comparingConditionForPropValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue;
			if (comparingConditionForPropValue != null)
			{
                return CreateComparingConditionForPropValue(comparingConditionForPropValue);
            }
			
			// Same element-before-property-value order as the comparing pair above, applied to
			// compatibility conditions.
			var compatibilityConditionForElement = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement;
			if (compatibilityConditionForElement != null)
			{
                return CreateCompatibilityConditionForElement(compatibilityConditionForElement);
            }
			
			var compatibilityConditionForPropValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue;
			if (compatibilityConditionForPropValue != null)
			{
                return CreateCompatibilityConditionForPropValue(compatibilityConditionForPropValue);
            }
			
			// IComplexCondition is tested before ISimpleCondition and IStoredCondition. An object
			// implementing IComplexCondition together with either of them is wrapped as a complex
			// condition.
			var complexCondition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComplexCondition;
			if (complexCondition != null)
			{
                return CreateComplexCondition(complexCondition);
            }
			
			// IConcept is tested after IAppointedConcept and before IOverlappedAppointedConcept. A
			// concept that is also an IConceptManager is wrapped here and never reaches the
			// null-returning check at the end.
			var concept = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
			if (concept != null)
			{
                return CreateConcept(concept);
            }
			
			// Concept trees are tested after ClassificationTree. If a ConceptClassificationTree is
			// also a ClassificationTree, the earlier test captures it first.
			var conceptClassificationTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree;
			if (conceptClassificationTree != null)
			{
                return CreateConceptClassificationTree(conceptClassificationTree);
            }
			
			// IConceptPropertySource precedes the generic IPropertySource test in the search
			// block. An object implementing both is handled by CreateConceptPropertySource.
			var conceptPropertySource = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource;
			if (conceptPropertySource != null)
			{
                return CreateConceptPropertySource(conceptPropertySource);
            }
			
			var conceptPropertySourceTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourceTree;
			if (conceptPropertySourceTree != null)
			{
                return CreateConceptPropertySourceTree(conceptPropertySourceTree);
            }
			
			// Contract realizations are tested before INestedContractPropertySourceWrapper. An
			// object implementing both goes to CreateContractRealization.
			var contractRealization = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization;
			if (contractRealization != null)
			{
                return CreateContractRealization(contractRealization);
            }
			
			// IDataPatch, like IStorage and the similar character interfaces further down, belongs
			// to the storage namespace. It sits in the chain by alphabetical position, not by
			// namespace.
			var dataPatch = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch;
			if (dataPatch != null)
			{
                return CreateDataPatch(dataPatch);
            }
			
			// Date-time pair with the definition tested first.
			var dateTimePropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition;
			if (dateTimePropertyDefinition != null)
			{
                return CreateDateTimePropertyDefinition(dateTimePropertyDefinition);
            }
			
			var dateTimePropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue;
			if (dateTimePropertyValue != null)
			{
                return CreateDateTimePropertyValue(dateTimePropertyValue);
            }
			
			// The security model interfaces are scattered alphabetically: department here, then
			// permission, position, role, security manager and user later. An object implementing
			// IDepartment and IPosition is wrapped as a department.
			var department = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment;
			if (department != null)
			{
                return CreateDepartment(department);
            }
			
			// IDocument is tested before IFile and IOwnedDocument. An object implementing
			// IDocument plus either of them reaches only CreateDocument.
			var document = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument;
			if (document != null)
			{
                return CreateDocument(document);
            }
			
			// IDocumentCatalog comes after ICatalog. An object implementing both is wrapped by
			// CreateCatalog, and only document catalogs that are not ICatalog reach
			// CreateDocumentCatalog.
			var documentCatalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentCatalog;
			if (documentCatalog != null)
			{
                return CreateDocumentCatalog(documentCatalog);
            }
			
			// IDocumentGroup is tested before the generic IGroup check. A document group that is
			// also an IGroup is still wrapped here.
			var documentGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroup;
			if (documentGroup != null)
			{
                return CreateDocumentGroup(documentGroup);
            }
			
			// Double and integer numeric pairs are far apart in the chain. An object implementing
			// both a double and an integer definition is handled here, since the double test comes
			// first.
			var doublePropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition;
			if (doublePropertyDefinition != null)
			{
                return CreateDoublePropertyDefinition(doublePropertyDefinition);
            }
			
			var doublePropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue;
			if (doublePropertyValue != null)
			{
                return CreateDoublePropertyValue(doublePropertyValue);
            }
			
			// IElement is tested before the element factory interfaces and before IReference. An
			// object implementing IElement together with any of them is wrapped as an element.
			var element = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement;
			if (element != null)
			{
                return CreateElement(element);
            }
			
			var elementFactory = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactory;
			if (elementFactory != null)
			{
                return CreateElementFactory(elementFactory);
            }
			
			// IElementFactoryTable is tested before IViewpoint2dFactoryTable and
			// IViewpoint3dFactoryTable near the end. An object implementing the generic and a
			// viewpoint table interface goes to CreateElementFactoryTable.
			var elementFactoryTable = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTable;
			if (elementFactoryTable != null)
			{
                return CreateElementFactoryTable(elementFactoryTable);
            }
			
			// Likewise, IElementFactoryTableRow precedes IViewpointFactoryTableRow. Objects
			// matching both are wrapped as plain element factory rows.
			var elementFactoryTableRow = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow;
			if (elementFactoryTableRow != null)
			{
                return CreateElementFactoryTableRow(elementFactoryTableRow);
            }
			
			var elementLinksTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.ElementLinksTree;
			if (elementLinksTree != null)
			{
                return CreateElementLinksTree(elementLinksTree);
            }
			
			// Enum-with-description interfaces come in four typed families: bool, double, int and
			// string. Each family is tested as item, then definition, then value, so an object
			// matching two of these is classified by the earlier role.
			var enumBoolItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem;
			if (enumBoolItem != null)
			{
                return CreateEnumBoolItem(enumBoolItem);
            }
			
			var enumBoolPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition;
			if (enumBoolPropertyDefinition != null)
			{
                return CreateEnumBoolPropertyDefinition(enumBoolPropertyDefinition);
            }
			
			var enumBoolPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue;
			if (enumBoolPropertyValue != null)
			{
                return CreateEnumBoolPropertyValue(enumBoolPropertyValue);
            }
			
			// Same item, definition, value order as the bool family, for doubles.
			var enumDoubleItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem;
			if (enumDoubleItem != null)
			{
                return CreateEnumDoubleItem(enumDoubleItem);
            }
			
			var enumDoublePropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition;
			if (enumDoublePropertyDefinition != null)
			{
                return CreateEnumDoublePropertyDefinition(enumDoublePropertyDefinition);
            }
			
			var enumDoublePropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue;
			if (enumDoublePropertyValue != null)
			{
                return CreateEnumDoublePropertyValue(enumDoublePropertyValue);
            }
			
			// Same order for the int family.
			var enumIntItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem;
			if (enumIntItem != null)
			{
                return CreateEnumIntItem(enumIntItem);
            }
			
			var enumIntPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition;
			if (enumIntPropertyDefinition != null)
			{
                return CreateEnumIntPropertyDefinition(enumIntPropertyDefinition);
            }
			
			var enumIntPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue;
			if (enumIntPropertyValue != null)
			{
                return CreateEnumIntPropertyValue(enumIntPropertyValue);
            }
			
			// The simple-row enum interfaces are tested as definition, then definition item, then
			// value. This differs from the enum-with-description families above, where the item
			// comes before the definition.
			var enumPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition;
			if (enumPropertyDefinition != null)
			{
                return CreateEnumPropertyDefinition(enumPropertyDefinition);
            }
			
			var enumPropertyDefinitionItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem;
			if (enumPropertyDefinitionItem != null)
			{
                return CreateEnumPropertyDefinitionItem(enumPropertyDefinitionItem);
            }
			
			var enumPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue;
			if (enumPropertyValue != null)
			{
                return CreateEnumPropertyValue(enumPropertyValue);
            }
			
			// String family, tested last among the four typed enum-with-description families.
			var enumStringItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem;
			if (enumStringItem != null)
			{
                return CreateEnumStringItem(enumStringItem);
            }
			
			var enumStringPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition;
			if (enumStringPropertyDefinition != null)
			{
                return CreateEnumStringPropertyDefinition(enumStringPropertyDefinition);
            }
			
			var enumStringPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue;
			if (enumStringPropertyValue != null)
			{
                return CreateEnumStringPropertyValue(enumStringPropertyValue);
            }
			
			// The generic IEnumWithDescriptionItem comes after all four typed item interfaces. It
			// therefore catches only items that match none of IEnumBoolItem, IEnumDoubleItem,
			// IEnumIntItem or IEnumStringItem.
			var enumWithDescriptionItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem;
			if (enumWithDescriptionItem != null)
			{
                return CreateEnumWithDescriptionItem(enumWithDescriptionItem);
            }
			
			// IEvaluationPropertyInfo is tested before ILinkedPropertyInfo. An object implementing
			// both is wrapped by CreateEvaluationPropertyInfo.
			var evaluationPropertyInfo = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo;
			if (evaluationPropertyInfo != null)
			{
                return CreateEvaluationPropertyInfo(evaluationPropertyInfo);
            }
			
			// The event log interfaces are tested as root, tree, record. ISessionRecordsGroup and
			// ITransactionRecordsGroup are tested much later, so a records group that is also an
			// IEventRecord is wrapped as an event record.
			var eventLogRoot = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventLogRoot;
			if (eventLogRoot != null)
			{
                return CreateEventLogRoot(eventLogRoot);
            }
			
			var eventLogTree = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView.EventLogTree;
			if (eventLogTree != null)
			{
                return CreateEventLogTree(eventLogTree);
            }
			
			var eventRecord = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventRecord;
			if (eventRecord != null)
			{
                return CreateEventRecord(eventRecord);
            }
			
			// IExternalAuthorization precedes IRabbitMqConfiguration and ISslConfiguration. An
			// object implementing the authorization interface and either configuration interface
			// is wrapped as an authorization.
			var externalAuthorization = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization;
			if (externalAuthorization != null)
			{
                return CreateExternalAuthorization(externalAuthorization);
            }
			
			// The favorites catalog is tested after ICatalog, and the favorites group before
			// IGroup. The generic catalog takes precedence, but the generic group does not.
			var favoritesCatalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog;
			if (favoritesCatalog != null)
			{
                return CreateFavoritesCatalog(favoritesCatalog);
            }
			
			var favoritesGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesGroup;
			if (favoritesGroup != null)
			{
                return CreateFavoritesGroup(favoritesGroup);
            }
			
			var favoritesTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView.FavoritesTree;
			if (favoritesTree != null)
			{
                return CreateFavoritesTree(favoritesTree);
            }
			
			// IFile is tested after IDocument. A file that is also an IDocument goes to
			// CreateDocument, and CreateFile sees only files that are not documents.
			var file = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFile;
			if (file != null)
			{
                return CreateFile(file);
            }
			
			// IFormula is tested after IAppointedFormula and before IFormulaParameter. An object
			// implementing IFormula and IFormulaParameter is wrapped as a formula.
			var formula = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula;
			if (formula != null)
			{
                return CreateFormula(formula);
            }
			
			var formulaCatalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaCatalog;
			if (formulaCatalog != null)
			{
                return CreateFormulaCatalog(formulaCatalog);
            }
			
			var formulaGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaGroup;
			if (formulaGroup != null)
			{
                return CreateFormulaGroup(formulaGroup);
            }
			
			var formulaParameter = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaParameter;
			if (formulaParameter != null)
			{
                return CreateFormulaParameter(formulaParameter);
            }
			
			var formulaTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView.FormulaTree;
			if (formulaTree != null)
			{
                return CreateFormulaTree(formulaTree);
            }
			
			// IFullMetaInformation is tested before IRunTimeClassifierReflection. An object
			// implementing both reaches only CreateFullMetaInformation.
			var fullMetaInformation = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation;
			if (fullMetaInformation != null)
			{
                return CreateFullMetaInformation(fullMetaInformation);
            }
			
			// IGroup sits between the specialised groups. Document, favorites and formula groups
			// are tested above it and keep their own Create methods. Link definition, multi,
			// property definition, viewpoint and records groups come below, so any of them that is
			// also an IGroup is wrapped by CreateGroup.
			var group = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup;
			if (group != null)
			{
                return CreateGroup(group);
            }
			
			// Rights are tested before securities for each catalogization subject. An object
			// implementing both IGroupRight and IGroupSecurity is wrapped as a right.
			var groupRight = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight;
			if (groupRight != null)
			{
                return CreateGroupRight(groupRight);
            }
			
			var groupSecurity = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity;
			if (groupSecurity != null)
			{
                return CreateGroupSecurity(groupSecurity);
            }
			
			// Guid pair with the definition tested first.
			var guidPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition;
			if (guidPropertyDefinition != null)
			{
                return CreateGuidPropertyDefinition(guidPropertyDefinition);
            }
			
			var guidPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue;
			if (guidPropertyValue != null)
			{
                return CreateGuidPropertyValue(guidPropertyValue);
            }
			
			// IHierarchicalTableSettings is tested before IUserTableSettings near the end. Objects
			// implementing both are wrapped as hierarchical settings.
			var hierarchicalTableSettings = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IHierarchicalTableSettings;
			if (hierarchicalTableSettings != null)
			{
                return CreateHierarchicalTableSettings(hierarchicalTableSettings);
            }
			
			// Image pair with the definition tested first.
			var imagePropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition;
			if (imagePropertyDefinition != null)
			{
                return CreateImagePropertyDefinition(imagePropertyDefinition);
            }
			
			var imagePropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue;
			if (imagePropertyValue != null)
			{
                return CreateImagePropertyValue(imagePropertyValue);
            }
			
			// Integer pair. It is reached only after the double numeric pair has failed.
			var integerPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition;
			if (integerPropertyDefinition != null)
			{
                return CreateIntegerPropertyDefinition(integerPropertyDefinition);
            }
			
			var integerPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue;
			if (integerPropertyValue != null)
			{
                return CreateIntegerPropertyValue(integerPropertyValue);
            }
			
			// IJoinPointsCount is tested before ILink. An object implementing both reaches
			// CreateJoinPointsCount.
			var joinPointsCount = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.IJoinPointsCount;
			if (joinPointsCount != null)
			{
                return CreateJoinPointsCount(joinPointsCount);
            }
			
			// ILink is tested before ILinkDefinition, ILinkDefinitionEnd and ILinkInstance. An
			// object implementing ILink and any of those is wrapped by CreateLink.
			var link = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink;
			if (link != null)
			{
                return CreateLink(link);
            }
			
			var linkableEndsTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkableEndsTree;
			if (linkableEndsTree != null)
			{
                return CreateLinkableEndsTree(linkableEndsTree);
            }
			
			// ILinkDefCatalog comes after ICatalog, and ILinkDefGroup after IGroup. A link
			// definition catalog or group that also implements the generic interface is captured
			// by the generic branch.
			var linkDefCatalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog;
			if (linkDefCatalog != null)
			{
                return CreateLinkDefCatalog(linkDefCatalog);
            }
			
			var linkDefClassificationTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree;
			if (linkDefClassificationTree != null)
			{
                return CreateLinkDefClassificationTree(linkDefClassificationTree);
            }
			
			var linkDefGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefGroup;
			if (linkDefGroup != null)
			{
                return CreateLinkDefGroup(linkDefGroup);
            }
			
			// Link definition is tested before its end interface. An object implementing both is
			// wrapped as a definition.
			var linkDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition;
			if (linkDefinition != null)
			{
                return CreateLinkDefinition(linkDefinition);
            }
			
			var linkDefinitionEnd = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd;
			if (linkDefinitionEnd != null)
			{
                return CreateLinkDefinitionEnd(linkDefinitionEnd);
            }
			
			var linkedPropertyInfo = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.ILinkedPropertyInfo;
			if (linkedPropertyInfo != null)
			{
                return CreateLinkedPropertyInfo(linkedPropertyInfo);
            }
			
			// Link instances come after ILink. CreateLinkInstance receives only objects that fail
			// the ILink cast.
			var linkInstance = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance;
			if (linkInstance != null)
			{
                return CreateLinkInstance(linkInstance);
            }
			
			// IMailNotificationSystem is tested before INotificationSystem. A mail system that is
			// also a general notification system goes to CreateMailNotificationSystem.
			var mailNotificationSystem = objectToCreate as Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IMailNotificationSystem;
			if (mailNotificationSystem != null)
			{
                return CreateMailNotificationSystem(mailNotificationSystem);
            }
			
			// Measure trees are tested after ClassificationTree and may be captured there if they
			// are of that type.
			var measureClassificationTree = objectToCreate as Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView.MeasureClassificationTree;
			if (measureClassificationTree != null)
			{
                return CreateMeasureClassificationTree(measureClassificationTree);
            }
			
			// IMeasureEntity is tested before IMeasureUnit. Objects implementing both are wrapped
			// as entities.
			var measureEntity = objectToCreate as Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity;
			if (measureEntity != null)
			{
                return CreateMeasureEntity(measureEntity);
            }
			
			var measureUnit = objectToCreate as Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
			if (measureUnit != null)
			{
                return CreateMeasureUnit(measureUnit);
            }
			
			// IMultiCatalogedItem precedes IMultiGroup, and IMultiGroup comes after IGroup.
			var multiCatalogedItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem;
			if (multiCatalogedItem != null)
			{
                return CreateMultiCatalogedItem(multiCatalogedItem);
            }
			
			var multiGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup;
			if (multiGroup != null)
			{
                return CreateMultiGroup(multiGroup);
            }
			
			// Reached only by objects that failed IContractRealization and every other cast above.
			var nestedContractPropertySourceWrapper = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper;
			if (nestedContractPropertySourceWrapper != null)
			{
                return CreateNestedContractPropertySourceWrapper(nestedContractPropertySourceWrapper);
            }
			
			var notificationSystem = objectToCreate as Welletec.Polynom.Wrapper.Notifications.Extensions.Model.INotificationSystem;
			if (notificationSystem != null)
			{
                return CreateNotificationSystem(notificationSystem);
            }
			
			// IToastMessage follows INotificationSystem rather than its alphabetical place. An
			// object implementing both is handled as a notification system.
			var toastMessage = objectToCreate as Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage;
			if (toastMessage != null)
			{
                return CreateToastMessage(toastMessage);
            }
			
			var numerator = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumerator;
			if (numerator != null)
			{
                return CreateNumerator(numerator);
            }
			
			// Optic pair with the definition tested first.
			var opticPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition;
			if (opticPropertyDefinition != null)
			{
                return CreateOpticPropertyDefinition(opticPropertyDefinition);
            }
			
			var opticPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyValue;
			if (opticPropertyValue != null)
			{
                return CreateOpticPropertyValue(opticPropertyValue);
            }
			
			// IOverlappedAppointedConcept is tested after IAppointedConcept and IConcept. It
			// therefore gets its own wrapper only for objects that implement neither.
			var overlappedAppointedConcept = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept;
			if (overlappedAppointedConcept != null)
			{
                return CreateOverlappedAppointedConcept(overlappedAppointedConcept);
            }
			
			// IOwnedDocument is tested after IDocument. An owned document that is also an
			// IDocument goes to CreateDocument.
			var ownedDocument = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IOwnedDocument;
			if (ownedDocument != null)
			{
                return CreateOwnedDocument(ownedDocument);
            }
			
			// IPermission is tested before IPermissionItem. Objects implementing both are wrapped
			// as permissions.
			var permission = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermission;
			if (permission != null)
			{
                return CreatePermission(permission);
            }
			
			var permissionItem = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermissionItem;
			if (permissionItem != null)
			{
                return CreatePermissionItem(permissionItem);
            }
			
			var position = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition;
			if (position != null)
			{
                return CreatePosition(position);
            }
			
			// Property definition catalog, tree and group follow the catalog-first,
			// group-after-IGroup placement described above.
			var propDefCatalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefCatalog;
			if (propDefCatalog != null)
			{
                return CreatePropDefCatalog(propDefCatalog);
            }
			
			var propDefClassificationTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView.PropDefClassificationTree;
			if (propDefClassificationTree != null)
			{
                return CreatePropDefClassificationTree(propDefClassificationTree);
            }
			
			var propDefGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup;
			if (propDefGroup != null)
			{
                return CreatePropDefGroup(propDefGroup);
            }
			
			// The generic IProperty is tested after every typed property value interface above.
			// Typed values that also implement IProperty keep their specific wrappers.
			var property = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty;
			if (property != null)
			{
                return CreateProperty(property);
            }
			
			var propertyOwnerScopeItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem;
			if (propertyOwnerScopeItem != null)
			{
                return CreatePropertyOwnerScopeItem(propertyOwnerScopeItem);
            }
			
			// The search IPropertySource comes after IConceptPropertySource. Only sources that are
			// not concept property sources reach here.
			var propertySource = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource;
			if (propertySource != null)
			{
                return CreatePropertySource(propertySource);
            }
			
			// A RabbitMQ configuration that is also an IExternalAuthorization is wrapped by
			// CreateExternalAuthorization, which is tested earlier.
			var rabbitMqConfiguration = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration;
			if (rabbitMqConfiguration != null)
			{
                return CreateRabbitMqConfiguration(rabbitMqConfiguration);
            }
			
			// IReference is tested after IElement and ICatalog. An object implementing IReference
			// and either of those goes to the earlier branch.
			var reference = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference;
			if (reference != null)
			{
                return CreateReference(reference);
            }
			
			// Reference right comes before reference security, the same right-first order as for
			// groups.
			var referenceRight = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight;
			if (referenceRight != null)
			{
                return CreateReferenceRight(referenceRight);
            }
			
			var referenceSecurity = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity;
			if (referenceSecurity != null)
			{
                return CreateReferenceSecurity(referenceSecurity);
            }
			
			// Restricted list, group property owner item and role item are tested in that order.
			// The variable name differs from the tested interface IRestrictedListRoleItem.
			var restrictedList = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList;
			if (restrictedList != null)
			{
                return CreateRestrictedList(restrictedList);
            }
			
			var restrictedListGroupPropertyOwnerItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListGroupPropertyOwnerItem;
			if (restrictedListGroupPropertyOwnerItem != null)
			{
                return CreateRestrictedListGroupPropertyOwnerItem(restrictedListGroupPropertyOwnerItem);
            }
			
			var restrictedListRole = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListRoleItem;
			if (restrictedListRole != null)
			{
                return CreateRestrictedListRole(restrictedListRole);
            }
			
			// IRole is tested after IDepartment and IPosition. An object implementing several of
			// these is wrapped by whichever comes first.
			var role = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole;
			if (role != null)
			{
                return CreateRole(role);
            }
			
			// The RTF pair is tested before the string pair in the same text-based namespace. An
			// object that is both an RTF and a string definition is wrapped as RTF.
			var rtfPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition;
			if (rtfPropertyDefinition != null)
			{
                return CreateRtfPropertyDefinition(rtfPropertyDefinition);
            }
			
			var rtfPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue;
			if (rtfPropertyValue != null)
			{
                return CreateRtfPropertyValue(rtfPropertyValue);
            }
			
			var runTimeClassifierReflection = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.IRunTimeClassifierReflection;
			if (runTimeClassifierReflection != null)
			{
                return CreateRunTimeClassifierReflection(runTimeClassifierReflection);
            }
			
			// ScopeTree is tested separately from ScopeClassificationTree, which is tested at the
			// top. An object of both types goes to CreateScopeClassificationTree.
			var scopeTree = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView.ScopeTree;
			if (scopeTree != null)
			{
                return CreateScopeTree(scopeTree);
            }
			
			// ISecurityManager is tested before SecurityTree. Objects matching both reach
			// CreateSecurityManager.
			var securityManager = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager;
			if (securityManager != null)
			{
                return CreateSecurityManager(securityManager);
            }
			
			var securityTree = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree;
			if (securityTree != null)
			{
                return CreateSecurityTree(securityTree);
            }
			
			var serialNumbers = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumbers;
			if (serialNumbers != null)
			{
                return CreateSerialNumbers(serialNumbers);
            }
			
			// ISessionRecordsGroup comes after IGroup and IEventRecord. It keeps its own wrapper
			// only when the object implements neither.
			var sessionRecordsGroup = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup;
			if (sessionRecordsGroup != null)
			{
                return CreateSessionRecordsGroup(sessionRecordsGroup);
            }
			
			// Set property interfaces are tested as definition, definition item, then value,
			// mirroring the simple-row enum order.
			var setPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition;
			if (setPropertyDefinition != null)
			{
                return CreateSetPropertyDefinition(setPropertyDefinition);
            }
			
			var setPropertyDefinitionItem = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem;
			if (setPropertyDefinitionItem != null)
			{
                return CreateSetPropertyDefinitionItem(setPropertyDefinitionItem);
            }
			
			var setPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue;
			if (setPropertyValue != null)
			{
                return CreateSetPropertyValue(setPropertyValue);
            }
			
			// ISimilarCharacters is tested before ISimilarCharactersTable. Objects implementing
			// both are wrapped as similar characters.
			var similarCharacters = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters;
			if (similarCharacters != null)
			{
                return CreateSimilarCharacters(similarCharacters);
            }
			
			var similarCharactersTable = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharactersTable;
			if (similarCharactersTable != null)
			{
                return CreateSimilarCharactersTable(similarCharactersTable);
            }
			
			// ISimpleCondition comes after IComplexCondition and the specific condition kinds
			// above. It handles only conditions matching none of them.
			var simpleCondition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition;
			if (simpleCondition != null)
			{
                return CreateSimpleCondition(simpleCondition);
            }
			
			// An SSL configuration that also implements IExternalAuthorization is captured by the
			// earlier authorization branch.
			var sslConfiguration = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration;
			if (sslConfiguration != null)
			{
                return CreateSslConfiguration(sslConfiguration);
            }
			
			var statisticItem = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Statistic.IStatisticItem;
			if (statisticItem != null)
			{
                return CreateStatisticItem(statisticItem);
            }
			
			// IStorage follows IDataPatch. An object implementing both is wrapped as a data patch.
			var storage = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage;
			if (storage != null)
			{
                return CreateStorage(storage);
            }
			
			// IStoredCondition is the last search condition test. Any earlier condition interface
			// on the same object takes precedence.
			var storedCondition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IStoredCondition;
			if (storedCondition != null)
			{
                return CreateStoredCondition(storedCondition);
            }
			
			var stringAttribute = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes.IStringAttribute;
			if (stringAttribute != null)
			{
                return CreateStringAttribute(stringAttribute);
            }
			
			// String pair, reached only after the RTF pair has failed.
			var stringPropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition;
			if (stringPropertyDefinition != null)
			{
                return CreateStringPropertyDefinition(stringPropertyDefinition);
            }
			
			var stringPropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyValue;
			if (stringPropertyValue != null)
			{
                return CreateStringPropertyValue(stringPropertyValue);
            }
			
			// IStructureConceptRight and IStructureConceptSecurity are tested before
			// IStructureRight and IStructureSecurity. An object implementing a concept-level and a
			// plain structure interface is wrapped at the concept level.
			var structureConceptRight = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight;
			if (structureConceptRight != null)
			{
                return CreateStructureConceptRight(structureConceptRight);
            }
			
			var structureConceptSecurity = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity;
			if (structureConceptSecurity != null)
			{
                return CreateStructureConceptSecurity(structureConceptSecurity);
            }
			
			var structureRight = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight;
			if (structureRight != null)
			{
                return CreateStructureRight(structureRight);
            }
			
			var structureSecurity = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity;
			if (structureSecurity != null)
			{
                return CreateStructureSecurity(structureSecurity);
            }
			
			// The owners-table interfaces are tested as table, cell, cell value, column, then
			// column definition. ITableRow is tested after the table property interfaces.
			var table = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable;
			if (table != null)
			{
                return CreateTable(table);
            }
			
			var tableCell = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell;
			if (tableCell != null)
			{
                return CreateTableCell(tableCell);
            }
			
			var tableCellValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue;
			if (tableCellValue != null)
			{
                return CreateTableCellValue(tableCellValue);
            }
			
			var tableColumn = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn;
			if (tableColumn != null)
			{
                return CreateTableColumn(tableColumn);
            }
			
			var tableColumnDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition;
			if (tableColumnDefinition != null)
			{
                return CreateTableColumnDefinition(tableColumnDefinition);
            }
			
			// Table property definition, definition column, row, value and value column are tested
			// in that order. An object implementing ITablePropertyRow and ITableRow reaches
			// CreateTablePropertyRow, because ITableRow is tested later.
			var tablePropertyDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition;
			if (tablePropertyDefinition != null)
			{
                return CreateTablePropertyDefinition(tablePropertyDefinition);
            }
			
			var tablePropertyDefinitionColumn = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinitionColumn;
			if (tablePropertyDefinitionColumn != null)
			{
                return CreateTablePropertyDefinitionColumn(tablePropertyDefinitionColumn);
            }
			
			var tablePropertyRow = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow;
			if (tablePropertyRow != null)
			{
                return CreateTablePropertyRow(tablePropertyRow);
            }
			
			var tablePropertyValue = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue;
			if (tablePropertyValue != null)
			{
                return CreateTablePropertyValue(tablePropertyValue);
            }
			
			var tablePropertyValueColumn = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn;
			if (tablePropertyValueColumn != null)
			{
                return CreateTablePropertyValueColumn(tablePropertyValueColumn);
            }
			
			var tableRow = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow;
			if (tableRow != null)
			{
                return CreateTableRow(tableRow);
            }
			
			// The ticket interfaces are tested as ticket, message, log, log record, then manager.
			// An object implementing two of them is classified by the first in this order.
			var ticket = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket;
			if (ticket != null)
			{
                return CreateTicket(ticket);
            }
			
			var ticketMessage = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage;
			if (ticketMessage != null)
			{
                return CreateTicketMessage(ticketMessage);
            }
			
			var ticketsLog = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLog;
			if (ticketsLog != null)
			{
                return CreateTicketsLog(ticketsLog);
            }
			
			var ticketsLogRecord = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord;
			if (ticketsLogRecord != null)
			{
                return CreateTicketsLogRecord(ticketsLogRecord);
            }
			
			var ticketsManager = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager;
			if (ticketsManager != null)
			{
                return CreateTicketsManager(ticketsManager);
            }
			
			// ITicketStructureItemContextStorage is tested well before ITicketStructureItemContext
			// at the end of the chain. An object implementing both is wrapped as the storage
			// variant.
			var ticketStructureItemContextStorage = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage;
			if (ticketStructureItemContextStorage != null)
			{
                return CreateTicketStructureItemContextStorage(ticketStructureItemContextStorage);
            }
			
			// This branch calls the same method name as the one above with the Stored interface
			// type. Overload resolution picks the overload by the static type of ticketStructureItemContextStorageStored,
			// not by the runtime object. It is only reached by objects that do not implement
			// ITicketStructureItemContextStorage.
			var ticketStructureItemContextStorageStored = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorageStored;
			if (ticketStructureItemContextStorageStored != null)
			{
                return CreateTicketStructureItemContextStorage(ticketStructureItemContextStorageStored);
            }
			
			// Transaction is a type name without an interface prefix. The cast matches that type
			// and anything derived from it.
			var transaction = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction;
			if (transaction != null)
			{
                return CreateTransaction(transaction);
            }
			
			// ITransactionRecordsGroup comes after IGroup and IEventRecord. Either of those on the
			// same object would claim it first.
			var transactionRecordsGroup = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup;
			if (transactionRecordsGroup != null)
			{
                return CreateTransactionRecordsGroup(transactionRecordsGroup);
            }
			
			// TreeElement is tested after every named tree type above. Those trees keep their
			// dedicated Create methods even if they are TreeElement objects too, and only tree
			// elements matching none of them reach CreateTreeNode.
			var treeNode = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.TreeElement;
			if (treeNode != null)
			{
                return CreateTreeNode(treeNode);
            }
			
			// IUser is tested before IUserOptions and IUserNotificationOptions. An object
			// implementing IUser and an options interface is wrapped as a user.
			var user = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser;
			if (user != null)
			{
                return CreateUser(user);
            }
			
			// IUserOptions precedes IUserNotificationOptions. Objects implementing both are
			// wrapped as general user options.
			var userOptions = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions;
			if (userOptions != null)
			{
                return CreateUserOptions(userOptions);
            }
			
			var userNotificationOptions = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserNotificationOptions;
			if (userNotificationOptions != null)
			{
                return CreateUserNotificationOptions(userNotificationOptions);
            }
			
			// Reached only by objects that failed IRestrictedListUserOptions near the top and
			// IUserOptions just above.
			var userOptionsForRestrictedList = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList;
			if (userOptionsForRestrictedList != null)
			{
                return CreateUserOptionsForRestrictedList(userOptionsForRestrictedList);
            }
			
			var userTableSettings = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings;
			if (userTableSettings != null)
			{
                return CreateUserTableSettings(userTableSettings);
            }
			
			// IViewpoint is tested before the viewpoint catalog, factory tables, row, group and
			// table definition. The catalog and group variants are also subject to the earlier
			// ICatalog and IGroup tests.
			var viewpoint = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint;
			if (viewpoint != null)
			{
                return CreateViewpoint(viewpoint);
            }
			
			var viewpointCatalog = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog;
			if (viewpointCatalog != null)
			{
                return CreateViewpointCatalog(viewpointCatalog);
            }
			
			// The 2d factory table is tested before the 3d one, and both after
			// IElementFactoryTable. An object implementing both the 2d and 3d interfaces is
			// wrapped as 2d.
			var viewpoint2dFactoryTable = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint2dFactoryTable;
			if (viewpoint2dFactoryTable != null)
			{
                return CreateViewpoint2dFactoryTable(viewpoint2dFactoryTable);
            }
			
			var viewpoint3dFactoryTable = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint3dFactoryTable;
			if (viewpoint3dFactoryTable != null)
			{
                return CreateViewpoint3dFactoryTable(viewpoint3dFactoryTable);
            }
			
			var viewpointFactoryTableRow = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow;
			if (viewpointFactoryTableRow != null)
			{
                return CreateViewpointFactoryTableRow(viewpointFactoryTableRow);
            }
			
			var viewpointGroup = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup;
			if (viewpointGroup != null)
			{
                return CreateViewpointGroup(viewpointGroup);
            }
			
			var viewpointTableDefinition = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition;
			if (viewpointTableDefinition != null)
			{
                return CreateViewpointTableDefinition(viewpointTableDefinition);
            }
			
			// The business process interfaces are tested only after every earlier cast has failed.
			// An object implementing one of them together with any interface above is wrapped by
			// the earlier branch.
			var businessProcess = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess;
			if (businessProcess != null)
			{
                return CreateBusinessProcess(businessProcess);
            }
			
			// Within this block each runtime interface is tested before its Definition
			// counterpart, the reverse of the property pairs above. An object implementing both
			// IBusinessProcess and IBusinessProcessDefinition is wrapped as a business process.
			var businessProcessDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition;
			if (businessProcessDefinition != null)
			{
                return CreateBusinessProcessDefinition(businessProcessDefinition);
            }
			
			var finishEvent = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IFinishEvent;
			if (finishEvent != null)
			{
                return CreateFinishEvent(finishEvent);
            }
			
			var finishEventDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IFinishEventDefinition;
			if (finishEventDefinition != null)
			{
                return CreateFinishEventDefinition(finishEventDefinition);
            }
			
			// Same runtime-before-definition order for gateways. CreateGatewayDefinition sees only
			// objects that are not IGateway.
			var gateway = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IGateway;
			if (gateway != null)
			{
                return CreateGateway(gateway);
            }
			
			var gatewayDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IGatewayDefinition;
			if (gatewayDefinition != null)
			{
                return CreateGatewayDefinition(gatewayDefinition);
            }
			
			// Lanes follow the runtime-before-definition order.
			var lane = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane;
			if (lane != null)
			{
                return CreateLane(lane);
            }
			
			var laneDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition;
			if (laneDefinition != null)
			{
                return CreateLaneDefinition(laneDefinition);
            }
			
			// Sequence flows follow the runtime-before-definition order.
			var sequenceFlow = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ISequenceFlow;
			if (sequenceFlow != null)
			{
                return CreateSequenceFlow(sequenceFlow);
            }
			
			var sequenceFlowDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ISequenceFlowDefinition;
			if (sequenceFlowDefinition != null)
			{
                return CreateSequenceFlowDefinition(sequenceFlowDefinition);
            }
			
			// Start events follow the runtime-before-definition order.
			var startEvent = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IStartEvent;
			if (startEvent != null)
			{
                return CreateStartEvent(startEvent);
            }
			
			var startEventDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition;
			if (startEventDefinition != null)
			{
                return CreateStartEventDefinition(startEventDefinition);
            }
			
			// User tasks follow the runtime-before-definition order, and both are tested long
			// after IUser.
			var userTask = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask;
			if (userTask != null)
			{
                return CreateUserTask(userTask);
            }
			
			var userTaskDefinition = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IUserTaskDefinition;
			if (userTaskDefinition != null)
			{
                return CreateUserTaskDefinition(userTaskDefinition);
            }
			
			// The last cast in the chain. It catches structure item contexts that match nothing
			// above, including not being a context storage.
			var ticketStructureItemContext = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext;
			if (ticketStructureItemContext != null)
			{
                return CreateTicketStructureItemContext(ticketStructureItemContext);
            }
						
			// These three types are recognised but not wrapped, so the method returns null for
			// them. The check comes after all casts, so an instance that also matches any earlier
			// interface is wrapped by that branch and never returns null here.
			if (objectToCreate is Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IAllStandardReferences || objectToCreate is Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ComparingConditionDefinitionMetadata || objectToCreate is Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConceptManager)
			{
				// The caller receives the same null here as for a null input and cannot tell the
				// two cases apart from the result.
				return null;
            }
            // Any object matching none of the tests ends here. The parameterless constructor gives
            // only the default message. A new type that must be handled needs its own test above,
            // placed with the first-match order in mind.
            throw new ArgumentOutOfRangeException();
		}
    }
}
