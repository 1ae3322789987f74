using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Classes;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public partial class FullMdmFactory : IFullMdmFactory, IWrappingFactory, IDisposable
    {
		/// <summary>
		/// Maps an engine object to its typed facade by testing it against each wrappable engine
		/// type in a fixed order and handing it to the matching Create method. The checks run top
		/// to bottom and the first one that matches returns, so an object that implements more than
		/// one of the tested interfaces or classes is always wrapped by the earliest branch. Moving
		/// a block changes which facade such an object gets. There are three outcomes: a facade,
		/// null for a null input or a known non-wrappable type, or an ArgumentOutOfRangeException
		/// for anything else.
		/// </summary>
		private object CreateInner (object objectToCreate)
		{
			// A null input gives a null result rather than an exception, so callers can pass
			// through optional engine references without checking them first. This check has to
			// come first because every "as" cast below would also yield null and fall through to
			// the throw at the end.
			if (objectToCreate == null)
			{
				return null;
			}
			
			// Each block uses "as" plus a null test rather than "is" with a cast, so the type is
			// tested once and the typed reference passed on is the same object. Any of the Create
			// methods may still return null itself, and that null is passed straight back to the
			// caller without going on to later checks.
			var typedObject0 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree;
			if (typedObject0 != null)
			{
                return CreateScopeClassificationTree(typedObject0);
            }
			
			// This interface is tested before IApprovementStage,
			// ITicketStructureItemContextStorage and ITicketStructureItemContext from the same
			// namespace. An object that implements it and one of those interfaces is wrapped here.
			var typedObject1 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer;
			if (typedObject1 != null)
			{
                return CreateAccountableSecurityElementsContainer(typedObject1);
            }
			
			// IAppointedConcept is tested before IConcept and before IOverlappedAppointedConcept.
			// An object that implements IAppointedConcept and either of those is always wrapped as
			// an appointed concept, so the later branches only see objects that lack this
			// interface.
			var typedObject2 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept;
			if (typedObject2 != null)
			{
                return CreateAppointedConcept(typedObject2);
            }
			
			var typedObject3 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IRestrictedListUserOptions;
			if (typedObject3 != null)
			{
                return CreateRestrictedListUserOptions(typedObject3);
            }
			
			// IAppointedFormula is tested before IFormula, so an object that implements both gets
			// the appointed-formula facade.
			var typedObject4 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula;
			if (typedObject4 != null)
			{
                return CreateAppointedFormula(typedObject4);
            }
			
			var typedObject5 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage;
			if (typedObject5 != null)
			{
                return CreateApprovementStage(typedObject5);
            }
			
			var typedObject6 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition;
			if (typedObject6 != null)
			{
                return CreateBinaryPropertyDefinition(typedObject6);
            }
			
			var typedObject7 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue;
			if (typedObject7 != null)
			{
                return CreateBinaryPropertyValue(typedObject7);
            }
			
			var typedObject8 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition;
			if (typedObject8 != null)
			{
                return CreateBooleanPropertyDefinition(typedObject8);
            }
			
			var typedObject9 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue;
			if (typedObject9 != null)
			{
                return CreateBooleanPropertyValue(typedObject9);
            }
			
			var typedObject10 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand;
			if (typedObject10 != null)
			{
                return CreateBusinessProcessCommand(typedObject10);
            }
			
			// IBusinessProcessDisplayItem is tested before IBusinessProcessDisplayItemStored and
			// before IBusinessProcess. An object that implements IBusinessProcessDisplayItem
			// together with either of them never reaches those branches.
			var typedObject11 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem;
			if (typedObject11 != null)
			{
                return CreateBusinessProcessDisplayItem(typedObject11);
            }
			
			var typedObject12 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored;
			if (typedObject12 != null)
			{
                return CreateBusinessProcessDisplayItemStored(typedObject12);
            }
			
			// ICatalog is tested before the more specific catalog interfaces further down, such as
			// IDocumentCatalog, IFormulaCatalog, IFavoritesCatalog, ILinkDefCatalog,
			// IPropDefCatalog and IViewpointCatalog. An object that implements ICatalog as well as
			// one of those gets the general catalog facade. Moving a specialised catalog check
			// above this one changes that result.
			var typedObject13 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog;
			if (typedObject13 != null)
			{
                return CreateCatalog(typedObject13);
            }
			
			var typedObject14 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity;
			if (typedObject14 != null)
			{
                return CreateCatalogSecurity(typedObject14);
            }
			
			// The classification-tree classes are tested as concrete types. An instance of a class
			// derived from any of them, including ScopeClassificationTree, also matches any
			// earlier check for a base class. ScopeClassificationTree is tested first of all, so
			// its own facade is chosen even if it derives from this class.
			var typedObject15 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree;
			if (typedObject15 != null)
			{
                return CreateClassificationTree(typedObject15);
            }
			
			var typedObject16 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyDefinition;
			if (typedObject16 != null)
			{
                return CreateColorPropertyDefinition(typedObject16);
            }
			
			var typedObject17 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyValue;
			if (typedObject17 != null)
			{
                return CreateColorPropertyValue(typedObject17);
            }
			
			var typedObject18 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinition;
			if (typedObject18 != null)
			{
                return CreateComparingConditionDefinition(typedObject18);
            }
			
			var typedObject19 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinitionEnd;
			if (typedObject19 != null)
			{
                return CreateComparingConditionDefinitionEnd(typedObject19);
            }
			
			var typedObject20 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForElement;
			if (typedObject20 != null)
			{
                return CreateComparingConditionForElement(typedObject20);
            }
			
			var typedObject21 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue;
			if (typedObject21 != null)
			{
                return CreateComparingConditionForPropValue(typedObject21);
            }
			
			var typedObject22 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement;
			if (typedObject22 != null)
			{
                return CreateCompatibilityConditionForElement(typedObject22);
            }
			
			var typedObject23 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue;
			if (typedObject23 != null)
			{
                return CreateCompatibilityConditionForPropValue(typedObject23);
            }
			
			// IComplexCondition is tested before ISimpleCondition and IStoredCondition. An object
			// that implements it and either of those is wrapped as a complex condition.
			var typedObject24 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComplexCondition;
			if (typedObject24 != null)
			{
                return CreateComplexCondition(typedObject24);
            }
			
			// IConcept is tested after IAppointedConcept but before IOverlappedAppointedConcept.
			// An overlapped appointed concept that also implements IConcept but not
			// IAppointedConcept is wrapped by this branch.
			var typedObject25 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
			if (typedObject25 != null)
			{
                return CreateConcept(typedObject25);
            }
			
			var typedObject26 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree;
			if (typedObject26 != null)
			{
                return CreateConceptClassificationTree(typedObject26);
            }
			
			var typedObject27 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource;
			if (typedObject27 != null)
			{
                return CreateConceptPropertySource(typedObject27);
            }
			
			var typedObject28 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourceTree;
			if (typedObject28 != null)
			{
                return CreateConceptPropertySourceTree(typedObject28);
            }
			
			var typedObject29 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization;
			if (typedObject29 != null)
			{
                return CreateContractRealization(typedObject29);
            }
			
			var typedObject30 = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch;
			if (typedObject30 != null)
			{
                return CreateDataPatch(typedObject30);
            }
			
			var typedObject31 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition;
			if (typedObject31 != null)
			{
                return CreateDateTimePropertyDefinition(typedObject31);
            }
			
			var typedObject32 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue;
			if (typedObject32 != null)
			{
                return CreateDateTimePropertyValue(typedObject32);
            }
			
			var typedObject33 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment;
			if (typedObject33 != null)
			{
                return CreateDepartment(typedObject33);
            }
			
			// IDocument is tested before IOwnedDocument and IFile, so an object that implements
			// IDocument and one of those gets the plain document facade.
			var typedObject34 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument;
			if (typedObject34 != null)
			{
                return CreateDocument(typedObject34);
            }
			
			var typedObject35 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentCatalog;
			if (typedObject35 != null)
			{
                return CreateDocumentCatalog(typedObject35);
            }
			
			var typedObject36 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroup;
			if (typedObject36 != null)
			{
                return CreateDocumentGroup(typedObject36);
            }
			
			var typedObject37 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition;
			if (typedObject37 != null)
			{
                return CreateDoublePropertyDefinition(typedObject37);
            }
			
			var typedObject38 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue;
			if (typedObject38 != null)
			{
                return CreateDoublePropertyValue(typedObject38);
            }
			
			// IElement is tested before IGroup, IReference, ILink and IMultiCatalogedItem. An
			// object that implements IElement and any of those is wrapped as an element.
			var typedObject39 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement;
			if (typedObject39 != null)
			{
                return CreateElement(typedObject39);
            }
			
			var typedObject40 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactory;
			if (typedObject40 != null)
			{
                return CreateElementFactory(typedObject40);
            }
			
			var typedObject41 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTable;
			if (typedObject41 != null)
			{
                return CreateElementFactoryTable(typedObject41);
            }
			
			var typedObject42 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow;
			if (typedObject42 != null)
			{
                return CreateElementFactoryTableRow(typedObject42);
            }
			
			var typedObject43 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.ElementLinksTree;
			if (typedObject43 != null)
			{
                return CreateElementLinksTree(typedObject43);
            }
			
			var typedObject44 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem;
			if (typedObject44 != null)
			{
                return CreateEnumBoolItem(typedObject44);
            }
			
			var typedObject45 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition;
			if (typedObject45 != null)
			{
                return CreateEnumBoolPropertyDefinition(typedObject45);
            }
			
			var typedObject46 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue;
			if (typedObject46 != null)
			{
                return CreateEnumBoolPropertyValue(typedObject46);
            }
			
			var typedObject47 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem;
			if (typedObject47 != null)
			{
                return CreateEnumDoubleItem(typedObject47);
            }
			
			var typedObject48 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition;
			if (typedObject48 != null)
			{
                return CreateEnumDoublePropertyDefinition(typedObject48);
            }
			
			var typedObject49 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue;
			if (typedObject49 != null)
			{
                return CreateEnumDoublePropertyValue(typedObject49);
            }
			
			var typedObject50 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem;
			if (typedObject50 != null)
			{
                return CreateEnumIntItem(typedObject50);
            }
			
			var typedObject51 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition;
			if (typedObject51 != null)
			{
                return CreateEnumIntPropertyDefinition(typedObject51);
            }
			
			var typedObject52 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue;
			if (typedObject52 != null)
			{
                return CreateEnumIntPropertyValue(typedObject52);
            }
			
			var typedObject53 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition;
			if (typedObject53 != null)
			{
                return CreateEnumPropertyDefinition(typedObject53);
            }
			
			var typedObject54 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem;
			if (typedObject54 != null)
			{
                return CreateEnumPropertyDefinitionItem(typedObject54);
            }
			
			var typedObject55 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue;
			if (typedObject55 != null)
			{
                return CreateEnumPropertyValue(typedObject55);
            }
			
			var typedObject56 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem;
			if (typedObject56 != null)
			{
                return CreateEnumStringItem(typedObject56);
            }
			
			var typedObject57 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition;
			if (typedObject57 != null)
			{
                return CreateEnumStringPropertyDefinition(typedObject57);
            }
			
			var typedObject58 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue;
			if (typedObject58 != null)
			{
                return CreateEnumStringPropertyValue(typedObject58);
            }
			
			// IEnumWithDescriptionItem comes after the bool, double, int and string item
			// interfaces. An item that implements one of those typed interfaces gets the typed
			// facade, and only items without any of them reach this general branch.
			var typedObject59 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem;
			if (typedObject59 != null)
			{
                return CreateEnumWithDescriptionItem(typedObject59);
            }
			
			var typedObject60 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo;
			if (typedObject60 != null)
			{
                return CreateEvaluationPropertyInfo(typedObject60);
            }
			
			var typedObject61 = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventLogRoot;
			if (typedObject61 != null)
			{
                return CreateEventLogRoot(typedObject61);
            }
			
			var typedObject62 = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView.EventLogTree;
			if (typedObject62 != null)
			{
                return CreateEventLogTree(typedObject62);
            }
			
			var typedObject63 = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventRecord;
			if (typedObject63 != null)
			{
                return CreateEventRecord(typedObject63);
            }
			
			var typedObject64 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization;
			if (typedObject64 != null)
			{
                return CreateExternalAuthorization(typedObject64);
            }
			
			var typedObject65 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog;
			if (typedObject65 != null)
			{
                return CreateFavoritesCatalog(typedObject65);
            }
			
			var typedObject66 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesGroup;
			if (typedObject66 != null)
			{
                return CreateFavoritesGroup(typedObject66);
            }
			
			var typedObject67 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView.FavoritesTree;
			if (typedObject67 != null)
			{
                return CreateFavoritesTree(typedObject67);
            }
			
			var typedObject68 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFile;
			if (typedObject68 != null)
			{
                return CreateFile(typedObject68);
            }
			
			var typedObject69 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula;
			if (typedObject69 != null)
			{
                return CreateFormula(typedObject69);
            }
			
			var typedObject70 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaCatalog;
			if (typedObject70 != null)
			{
                return CreateFormulaCatalog(typedObject70);
            }
			
			var typedObject71 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaGroup;
			if (typedObject71 != null)
			{
                return CreateFormulaGroup(typedObject71);
            }
			
			var typedObject72 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaParameter;
			if (typedObject72 != null)
			{
                return CreateFormulaParameter(typedObject72);
            }
			
			var typedObject73 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView.FormulaTree;
			if (typedObject73 != null)
			{
                return CreateFormulaTree(typedObject73);
            }
			
			var typedObject74 = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation;
			if (typedObject74 != null)
			{
                return CreateFullMetaInformation(typedObject74);
            }
			
			// IGroup is tested before IMultiGroup and the more specific group interfaces below,
			// such as IPropDefGroup, ILinkDefGroup and IViewpointGroup. An object that implements
			// IGroup and one of those is wrapped as a plain group.
			var typedObject75 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup;
			if (typedObject75 != null)
			{
                return CreateGroup(typedObject75);
            }
			
			var typedObject76 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight;
			if (typedObject76 != null)
			{
                return CreateGroupRight(typedObject76);
            }
			
			var typedObject77 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity;
			if (typedObject77 != null)
			{
                return CreateGroupSecurity(typedObject77);
            }
			
			var typedObject78 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition;
			if (typedObject78 != null)
			{
                return CreateGuidPropertyDefinition(typedObject78);
            }
			
			var typedObject79 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue;
			if (typedObject79 != null)
			{
                return CreateGuidPropertyValue(typedObject79);
            }
			
			var typedObject80 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IHierarchicalTableSettings;
			if (typedObject80 != null)
			{
                return CreateHierarchicalTableSettings(typedObject80);
            }
			
			var typedObject81 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition;
			if (typedObject81 != null)
			{
                return CreateImagePropertyDefinition(typedObject81);
            }
			
			var typedObject82 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue;
			if (typedObject82 != null)
			{
                return CreateImagePropertyValue(typedObject82);
            }
			
			var typedObject83 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition;
			if (typedObject83 != null)
			{
                return CreateIntegerPropertyDefinition(typedObject83);
            }
			
			var typedObject84 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue;
			if (typedObject84 != null)
			{
                return CreateIntegerPropertyValue(typedObject84);
            }
			
			var typedObject85 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.IJoinPointsCount;
			if (typedObject85 != null)
			{
                return CreateJoinPointsCount(typedObject85);
            }
			
			// ILink is tested before ILinkDefinition, ILinkDefinitionEnd and ILinkInstance. An
			// object that implements ILink and one of them is wrapped as a link.
			var typedObject86 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink;
			if (typedObject86 != null)
			{
                return CreateLink(typedObject86);
            }
			
			var typedObject87 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkableEndsTree;
			if (typedObject87 != null)
			{
                return CreateLinkableEndsTree(typedObject87);
            }
			
			var typedObject88 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog;
			if (typedObject88 != null)
			{
                return CreateLinkDefCatalog(typedObject88);
            }
			
			var typedObject89 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree;
			if (typedObject89 != null)
			{
                return CreateLinkDefClassificationTree(typedObject89);
            }
			
			var typedObject90 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefGroup;
			if (typedObject90 != null)
			{
                return CreateLinkDefGroup(typedObject90);
            }
			
			var typedObject91 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition;
			if (typedObject91 != null)
			{
                return CreateLinkDefinition(typedObject91);
            }
			
			var typedObject92 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd;
			if (typedObject92 != null)
			{
                return CreateLinkDefinitionEnd(typedObject92);
            }
			
			var typedObject93 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.ILinkedPropertyInfo;
			if (typedObject93 != null)
			{
                return CreateLinkedPropertyInfo(typedObject93);
            }
			
			var typedObject94 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance;
			if (typedObject94 != null)
			{
                return CreateLinkInstance(typedObject94);
            }
			
			var typedObject95 = objectToCreate as Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IMailNotificationSystem;
			if (typedObject95 != null)
			{
                return CreateMailNotificationSystem(typedObject95);
            }
			
			var typedObject96 = objectToCreate as Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView.MeasureClassificationTree;
			if (typedObject96 != null)
			{
                return CreateMeasureClassificationTree(typedObject96);
            }
			
			// IMeasureEntity is tested before IMeasureUnit, so an object that implements both gets
			// the measure-entity facade.
			var typedObject97 = objectToCreate as Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity;
			if (typedObject97 != null)
			{
                return CreateMeasureEntity(typedObject97);
            }
			
			var typedObject98 = objectToCreate as Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
			if (typedObject98 != null)
			{
                return CreateMeasureUnit(typedObject98);
            }
			
			var typedObject99 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem;
			if (typedObject99 != null)
			{
                return CreateMultiCatalogedItem(typedObject99);
            }
			
			var typedObject100 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup;
			if (typedObject100 != null)
			{
                return CreateMultiGroup(typedObject100);
            }
			
			var typedObject101 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper;
			if (typedObject101 != null)
			{
                return CreateNestedContractPropertySourceWrapper(typedObject101);
            }
			
			// INotificationSystem is tested after IMailNotificationSystem. A mail notification
			// system that also implements INotificationSystem therefore gets the mail facade.
			// Moving this block above the mail branch would change that.
			var typedObject102 = objectToCreate as Welletec.Polynom.Wrapper.Notifications.Extensions.Model.INotificationSystem;
			if (typedObject102 != null)
			{
                return CreateNotificationSystem(typedObject102);
            }
			
			var typedObject103 = objectToCreate as Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage;
			if (typedObject103 != null)
			{
                return CreateToastMessage(typedObject103);
            }
			
			var typedObject104 = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumerator;
			if (typedObject104 != null)
			{
                return CreateNumerator(typedObject104);
            }
			
			var typedObject105 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition;
			if (typedObject105 != null)
			{
                return CreateOpticPropertyDefinition(typedObject105);
            }
			
			var typedObject106 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyValue;
			if (typedObject106 != null)
			{
                return CreateOpticPropertyValue(typedObject106);
            }
			
			var typedObject107 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept;
			if (typedObject107 != null)
			{
                return CreateOverlappedAppointedConcept(typedObject107);
            }
			
			var typedObject108 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IOwnedDocument;
			if (typedObject108 != null)
			{
                return CreateOwnedDocument(typedObject108);
            }
			
			var typedObject109 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermission;
			if (typedObject109 != null)
			{
                return CreatePermission(typedObject109);
            }
			
			var typedObject110 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermissionItem;
			if (typedObject110 != null)
			{
                return CreatePermissionItem(typedObject110);
            }
			
			var typedObject111 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition;
			if (typedObject111 != null)
			{
                return CreatePosition(typedObject111);
            }
			
			var typedObject112 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefCatalog;
			if (typedObject112 != null)
			{
                return CreatePropDefCatalog(typedObject112);
            }
			
			var typedObject113 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView.PropDefClassificationTree;
			if (typedObject113 != null)
			{
                return CreatePropDefClassificationTree(typedObject113);
            }
			
			var typedObject114 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup;
			if (typedObject114 != null)
			{
                return CreatePropDefGroup(typedObject114);
            }
			
			// IProperty is tested after all the typed property definition and value interfaces
			// above it. An object that implements one of those and IProperty is wrapped by the
			// typed branch.
			var typedObject115 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty;
			if (typedObject115 != null)
			{
                return CreateProperty(typedObject115);
            }
			
			var typedObject116 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem;
			if (typedObject116 != null)
			{
                return CreatePropertyOwnerScopeItem(typedObject116);
            }
			
			// IPropertySource is tested after IConceptPropertySource and
			// INestedContractPropertySourceWrapper. Objects that implement either of those and
			// IPropertySource never reach this branch.
			var typedObject117 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource;
			if (typedObject117 != null)
			{
                return CreatePropertySource(typedObject117);
            }
			
			var typedObject118 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration;
			if (typedObject118 != null)
			{
                return CreateRabbitMqConfiguration(typedObject118);
            }
			
			var typedObject119 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference;
			if (typedObject119 != null)
			{
                return CreateReference(typedObject119);
            }
			
			var typedObject120 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight;
			if (typedObject120 != null)
			{
                return CreateReferenceRight(typedObject120);
            }
			
			var typedObject121 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity;
			if (typedObject121 != null)
			{
                return CreateReferenceSecurity(typedObject121);
            }
			
			var typedObject122 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList;
			if (typedObject122 != null)
			{
                return CreateRestrictedList(typedObject122);
            }
			
			var typedObject123 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListGroupPropertyOwnerItem;
			if (typedObject123 != null)
			{
                return CreateRestrictedListGroupPropertyOwnerItem(typedObject123);
            }
			
			// This branch calls CreateRestrictedListRole, not a method named after
			// IRestrictedListRoleItem. A rename on either side must keep the two in step.
			var typedObject124 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListRoleItem;
			if (typedObject124 != null)
			{
                return CreateRestrictedListRole(typedObject124);
            }
			
			// IRole is tested after IRestrictedListRoleItem, so an object that implements both is
			// wrapped as a restricted-list role.
			var typedObject125 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole;
			if (typedObject125 != null)
			{
                return CreateRole(typedObject125);
            }
			
			var typedObject126 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition;
			if (typedObject126 != null)
			{
                return CreateRtfPropertyDefinition(typedObject126);
            }
			
			var typedObject127 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue;
			if (typedObject127 != null)
			{
                return CreateRtfPropertyValue(typedObject127);
            }
			
			var typedObject128 = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.IRunTimeClassifierReflection;
			if (typedObject128 != null)
			{
                return CreateRunTimeClassifierReflection(typedObject128);
            }
			
			var typedObject129 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView.ScopeTree;
			if (typedObject129 != null)
			{
                return CreateScopeTree(typedObject129);
            }
			
			var typedObject130 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager;
			if (typedObject130 != null)
			{
                return CreateSecurityManager(typedObject130);
            }
			
			var typedObject131 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree;
			if (typedObject131 != null)
			{
                return CreateSecurityTree(typedObject131);
            }
			
			var typedObject132 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumbers;
			if (typedObject132 != null)
			{
                return CreateSerialNumbers(typedObject132);
            }
			
			var typedObject133 = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup;
			if (typedObject133 != null)
			{
                return CreateSessionRecordsGroup(typedObject133);
            }
			
			var typedObject134 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition;
			if (typedObject134 != null)
			{
                return CreateSetPropertyDefinition(typedObject134);
            }
			
			var typedObject135 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem;
			if (typedObject135 != null)
			{
                return CreateSetPropertyDefinitionItem(typedObject135);
            }
			
			var typedObject136 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue;
			if (typedObject136 != null)
			{
                return CreateSetPropertyValue(typedObject136);
            }
			
			var typedObject137 = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters;
			if (typedObject137 != null)
			{
                return CreateSimilarCharacters(typedObject137);
            }
			
			var typedObject138 = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharactersTable;
			if (typedObject138 != null)
			{
                return CreateSimilarCharactersTable(typedObject138);
            }
			
			var typedObject139 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition;
			if (typedObject139 != null)
			{
                return CreateSimpleCondition(typedObject139);
            }
			
			var typedObject140 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration;
			if (typedObject140 != null)
			{
                return CreateSslConfiguration(typedObject140);
            }
			
			var typedObject141 = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Statistic.IStatisticItem;
			if (typedObject141 != null)
			{
                return CreateStatisticItem(typedObject141);
            }
			
			var typedObject142 = objectToCreate as Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage;
			if (typedObject142 != null)
			{
                return CreateStorage(typedObject142);
            }
			
			var typedObject143 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IStoredCondition;
			if (typedObject143 != null)
			{
                return CreateStoredCondition(typedObject143);
            }
			
			var typedObject144 = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes.IStringAttribute;
			if (typedObject144 != null)
			{
                return CreateStringAttribute(typedObject144);
            }
			
			var typedObject145 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition;
			if (typedObject145 != null)
			{
                return CreateStringPropertyDefinition(typedObject145);
            }
			
			var typedObject146 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyValue;
			if (typedObject146 != null)
			{
                return CreateStringPropertyValue(typedObject146);
            }
			
			var typedObject147 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight;
			if (typedObject147 != null)
			{
                return CreateStructureConceptRight(typedObject147);
            }
			
			var typedObject148 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity;
			if (typedObject148 != null)
			{
                return CreateStructureConceptSecurity(typedObject148);
            }
			
			var typedObject149 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight;
			if (typedObject149 != null)
			{
                return CreateStructureRight(typedObject149);
            }
			
			var typedObject150 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity;
			if (typedObject150 != null)
			{
                return CreateStructureSecurity(typedObject150);
            }
			
			// ITable is tested before the cell, column and row interfaces and before the
			// table-property interfaces. An object that implements ITable and any of those is
			// wrapped as a table.
			var typedObject151 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable;
			if (typedObject151 != null)
			{
                return CreateTable(typedObject151);
            }
			
			var typedObject152 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell;
			if (typedObject152 != null)
			{
                return CreateTableCell(typedObject152);
            }
			
			var typedObject153 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue;
			if (typedObject153 != null)
			{
                return CreateTableCellValue(typedObject153);
            }
			
			var typedObject154 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn;
			if (typedObject154 != null)
			{
                return CreateTableColumn(typedObject154);
            }
			
			var typedObject155 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition;
			if (typedObject155 != null)
			{
                return CreateTableColumnDefinition(typedObject155);
            }
			
			var typedObject156 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition;
			if (typedObject156 != null)
			{
                return CreateTablePropertyDefinition(typedObject156);
            }
			
			var typedObject157 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinitionColumn;
			if (typedObject157 != null)
			{
                return CreateTablePropertyDefinitionColumn(typedObject157);
            }
			
			var typedObject158 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow;
			if (typedObject158 != null)
			{
                return CreateTablePropertyRow(typedObject158);
            }
			
			var typedObject159 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue;
			if (typedObject159 != null)
			{
                return CreateTablePropertyValue(typedObject159);
            }
			
			var typedObject160 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn;
			if (typedObject160 != null)
			{
                return CreateTablePropertyValueColumn(typedObject160);
            }
			
			var typedObject161 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow;
			if (typedObject161 != null)
			{
                return CreateTableRow(typedObject161);
            }
			
			var typedObject162 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket;
			if (typedObject162 != null)
			{
                return CreateTicket(typedObject162);
            }
			
			var typedObject163 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage;
			if (typedObject163 != null)
			{
                return CreateTicketMessage(typedObject163);
            }
			
			var typedObject164 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLog;
			if (typedObject164 != null)
			{
                return CreateTicketsLog(typedObject164);
            }
			
			var typedObject165 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord;
			if (typedObject165 != null)
			{
                return CreateTicketsLogRecord(typedObject165);
            }
			
			var typedObject166 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager;
			if (typedObject166 != null)
			{
                return CreateTicketsManager(typedObject166);
            }
			
			// ITicketStructureItemContextStorage is tested before
			// ITicketStructureItemContextStorageStored. An object that implements both is passed
			// to the overload for the non-stored interface.
			var typedObject167 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage;
			if (typedObject167 != null)
			{
                return CreateTicketStructureItemContextStorage(typedObject167);
            }
			
			// This branch calls the same method name as the one above with the Stored interface
			// type. Overload resolution picks the overload by the static type of typedObject168,
			// not by the runtime object. It is only reached by objects that do not implement
			// ITicketStructureItemContextStorage.
			var typedObject168 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorageStored;
			if (typedObject168 != null)
			{
                return CreateTicketStructureItemContextStorage(typedObject168);
            }
			
			var typedObject169 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction;
			if (typedObject169 != null)
			{
                return CreateTransaction(typedObject169);
            }
			
			var typedObject170 = objectToCreate as Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup;
			if (typedObject170 != null)
			{
                return CreateTransactionRecordsGroup(typedObject170);
            }
			
			// TreeElement is matched as a class and handed to CreateTreeNode. The tree classes
			// tested above are tried first, so an instance of one of them that also derives from
			// TreeElement gets its specific facade. Only instances that match none of those
			// branches reach this general tree-node branch.
			var typedObject171 = objectToCreate as Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.TreeElement;
			if (typedObject171 != null)
			{
                return CreateTreeNode(typedObject171);
            }
			
			// IUser is tested before IUserOptions, IUserNotificationOptions and
			// IUserOptionsForRestrictedList. An object that implements IUser and one of those is
			// wrapped as a user.
			var typedObject172 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser;
			if (typedObject172 != null)
			{
                return CreateUser(typedObject172);
            }
			
			// IUserOptions is tested before IUserNotificationOptions and
			// IUserOptionsForRestrictedList. An object that implements IUserOptions and one of
			// those always gets the general options facade. IRestrictedListUserOptions is tested
			// much earlier, so it wins over all of these.
			var typedObject173 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions;
			if (typedObject173 != null)
			{
                return CreateUserOptions(typedObject173);
            }
			
			var typedObject174 = objectToCreate as Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserNotificationOptions;
			if (typedObject174 != null)
			{
                return CreateUserNotificationOptions(typedObject174);
            }
			
			var typedObject175 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList;
			if (typedObject175 != null)
			{
                return CreateUserOptionsForRestrictedList(typedObject175);
            }
			
			var typedObject176 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings;
			if (typedObject176 != null)
			{
                return CreateUserTableSettings(typedObject176);
            }
			
			var typedObject177 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint;
			if (typedObject177 != null)
			{
                return CreateViewpoint(typedObject177);
            }
			
			var typedObject178 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog;
			if (typedObject178 != null)
			{
                return CreateViewpointCatalog(typedObject178);
            }
			
			var typedObject179 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint2dFactoryTable;
			if (typedObject179 != null)
			{
                return CreateViewpoint2dFactoryTable(typedObject179);
            }
			
			var typedObject180 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint3dFactoryTable;
			if (typedObject180 != null)
			{
                return CreateViewpoint3dFactoryTable(typedObject180);
            }
			
			var typedObject181 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow;
			if (typedObject181 != null)
			{
                return CreateViewpointFactoryTableRow(typedObject181);
            }
			
			var typedObject182 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup;
			if (typedObject182 != null)
			{
                return CreateViewpointGroup(typedObject182);
            }
			
			var typedObject183 = objectToCreate as Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition;
			if (typedObject183 != null)
			{
                return CreateViewpointTableDefinition(typedObject183);
            }
			
			// The business-process runtime and definition types are tested after every other
			// group. An object that implements one of them and any earlier interface, such as
			// IBusinessProcessDisplayItem or IBusinessProcessCommand, is wrapped by the earlier
			// branch.
			var typedObject184 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess;
			if (typedObject184 != null)
			{
                return CreateBusinessProcess(typedObject184);
            }
			
			var typedObject185 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition;
			if (typedObject185 != null)
			{
                return CreateBusinessProcessDefinition(typedObject185);
            }
			
			var typedObject186 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IFinishEvent;
			if (typedObject186 != null)
			{
                return CreateFinishEvent(typedObject186);
            }
			
			var typedObject187 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IFinishEventDefinition;
			if (typedObject187 != null)
			{
                return CreateFinishEventDefinition(typedObject187);
            }
			
			var typedObject188 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IGateway;
			if (typedObject188 != null)
			{
                return CreateGateway(typedObject188);
            }
			
			var typedObject189 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IGatewayDefinition;
			if (typedObject189 != null)
			{
                return CreateGatewayDefinition(typedObject189);
            }
			
			var typedObject190 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane;
			if (typedObject190 != null)
			{
                return CreateLane(typedObject190);
            }
			
			var typedObject191 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition;
			if (typedObject191 != null)
			{
                return CreateLaneDefinition(typedObject191);
            }
			
			var typedObject192 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ISequenceFlow;
			if (typedObject192 != null)
			{
                return CreateSequenceFlow(typedObject192);
            }
			
			var typedObject193 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ISequenceFlowDefinition;
			if (typedObject193 != null)
			{
                return CreateSequenceFlowDefinition(typedObject193);
            }
			
			var typedObject194 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IStartEvent;
			if (typedObject194 != null)
			{
                return CreateStartEvent(typedObject194);
            }
			
			var typedObject195 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition;
			if (typedObject195 != null)
			{
                return CreateStartEventDefinition(typedObject195);
            }
			
			var typedObject196 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask;
			if (typedObject196 != null)
			{
                return CreateUserTask(typedObject196);
            }
			
			var typedObject197 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IUserTaskDefinition;
			if (typedObject197 != null)
			{
                return CreateUserTaskDefinition(typedObject197);
            }
			
			// ITicketStructureItemContext is the last wrappable type tested. An object that also
			// implements IAccountableSecurityElementsContainer, IApprovementStage or either
			// context-storage interface gets the facade from that earlier branch instead.
			var typedObject198 = objectToCreate as Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext;
			if (typedObject198 != null)
			{
                return CreateTicketStructureItemContext(typedObject198);
            }
						
			// These engine types are recognised but have no facade, so they map to null instead of
			// failing. This check runs only after every wrappable type has been tried. An object
			// that implements one of these and also a wrappable interface is therefore wrapped,
			// not turned into null.
			if (objectToCreate is Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IAllStandardReferences || objectToCreate is Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ComparingConditionDefinitionMetadata || objectToCreate is Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConceptManager)
			{
				return null;
            }
            // Any non-null object that matched no wrappable type and none of the known
            // non-wrappable types ends here. The exception carries no parameter name or message,
            // so a caller only learns that the type was not accepted. A new engine type needs its
            // own branch above, or an entry in the null list, before this point.
            throw new ArgumentOutOfRangeException();
		}
    }
}
