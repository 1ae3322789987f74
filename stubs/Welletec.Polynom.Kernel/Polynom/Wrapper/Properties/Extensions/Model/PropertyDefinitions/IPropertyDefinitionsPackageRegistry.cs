// Stand-in for the catalogue engine: IPropertyDefinitionsPackageRegistry, the property definitions package registry contract of the property model (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropertyDefinitionsPackageRegistry
    {
        IPropertyDefinition CodePropDef { get; }

        IPropertyDefinition ElementFactoryCodePropDef { get; }

        IPropertyDefinition NamePropDef { get; }

        IPropertyDefinition DescriptionPropDef { get; }

        IPropertyDefinition DesignationPropDef { get; }

        IPropertyDefinition DesignationKdPropDef { get; }

        IPropertyDefinition DateOfCreationPropDef { get; }

        IPropertyDefinition DateOfLastChangePropDef { get; }

        IPropertyDefinition DocumentTypePropDef { get; }

        IPropertyDefinition SizePropDef { get; }

        IPropertyDefinition UniqueIdPropDef { get; }

        IPropertyDefinition ApplicabilityPropDef { get; }

        IPropertyDefinition PartLibCodePropDef { get; }

        IPropertyDefinition PartLibLocationPropDef { get; }

        IPropertyDefinition PartLibMethodLocationPropDef { get; }

        IPropertyDefinition PartLibMassPropDef { get; }

        IPropertyDefinition PartLibProductClassPropDef { get; }

        IPropertyDefinition PartLibProductGroupPropDef { get; }

        IPropertyDefinition OkpCodePropDef { get; }

        IPropertyDefinition Okpd2CodePropDef { get; }

        IPropertyDefinition PicturePropDef { get; }

        IPropertyDefinition Picture2PropDef { get; }

        IPropertyDefinition Picture3PropDef { get; }

        IPropertyDefinition PartLibDocDesignationPropDef { get; }

        IPropertyDefinition PartLibDimensionTypePropDef { get; }

        IPropertyDefinition PartLibSpcSectionPropDef { get; }

        IPropertyDefinition PartLibSpcSubSectionPropDef { get; }

        IPropertyDefinition PartLibSpcNestedSectionPropDef { get; }

        IPropertyDefinition PartLibSpcNestedBlockPropDef { get; }

        IPropertyDefinition PartLibSpcAdditionalBlockPropDef { get; }

        IPropertyDefinition PartLibSpcSectionNamePropDef { get; }

        IPropertyDefinition PartLibSpcColumnsPropDef { get; }

        IPropertyDefinition PartLibViewPropDef { get; }

        IPropertyDefinition PartLibDetalizationPropDef { get; }

        IPropertyDefinition PartLibFragmentNamePropDef { get; }

        IPropertyDefinition PartLibInstrumentPropDef { get; }

        IPropertyDefinition PartLibShowAxisPropDef { get; }

        IPropertyDefinition PartLibUrlPropDef { get; }

        IPropertyDefinition PartLibMethodBodyPropDef { get; }

        IPropertyDefinition PartLibPresentationTypePropDef { get; }

        IPropertyDefinition PartLibTransferMSourceExternalVariables { get; }

        IPropertyDefinition PartLibTransferMSourceContent { get; }

        IPropertyDefinition DefaultView { get; }

        IPropertyDefinition PartLibHotPointAttrCodePropDef { get; }

        IPropertyDefinition PartLibHotPointAttrValuePropDef { get; }

        IPropertyDefinition PartLibHotPointHintPropDef { get; }

        IPropertyDefinition PartLibHotPointKxPropDef { get; }

        IPropertyDefinition PartLibHotPointKyPropDef { get; }

        IPropertyDefinition PartLibHotPointKzPropDef { get; }

        IPropertyDefinition PartLibHotPointTitlePropDef { get; }

        IPropertyDefinition PartLibHotPointVisiblePropDef { get; }

        IPropertyDefinition PartLibHotPointXPropDef { get; }

        IPropertyDefinition PartLibHotPointYPropDef { get; }

        IPropertyDefinition PartLibHotPointZPropDef { get; }

        IPropertyDefinition EmailPropDef { get; }

        IPropertyDefinition WebSitePropDef { get; }

        IPropertyDefinition AddressPropDef { get; }

        IPropertyDefinition LogoPropDef { get; }

        IPropertyDefinition FullOrgNamePropDef { get; }

        IPropertyDefinition PhonePropDef { get; }

        IPropertyDefinition FaxPropDef { get; }

        IPropertyDefinition DesignationK3DPropDef { get; }

        IPropertyDefinition DesignationSwPropDef { get; }

        IPropertyDefinition Library1CPropDef { get; }

        IPropertyDefinition Code1СPropDef { get; }

        IPropertyDefinition Name1СPropDef { get; }

        IPropertyDefinition PartLibConfigurationPropDef { get; }

        IPropertyDefinition PartLibExchangeFilePropDef { get; }

        IPropertyDefinition ExternalObjectsParamsPropDef { get; }

        IPropertyDefinition ExternalObjectsLocationPropDef { get; }

        IPropertyDefinition LoodsmanNamePropDef { get; }

        IPropertyDefinition LoodsmanObjectPropDef { get; }

        IPropertyDefinition LoodsmanVersionPropDef { get; }

        IPropertyDefinition LoodsmanTypePropDef { get; }

        IPropertyDefinition LoodsmanNumericIDPropDef { get; }

        IPropertyDefinition CutIntoSectionsPropDef { get; }

        IPropertyDefinition ProductNameInOrderPropDef { get; }

        IPropertyDefinition DeliveryDocumentTypePropDef { get; }

        IPropertyDefinition OriginPlacePropDef { get; }

        IPropertyDefinition VariantPropDef { get; }

        IPropertyDefinition Creator { get; }

        IPropertyDefinition Editor { get; }

        IPropertyDefinition PermanentRegistrationAddress { get; }

        IPropertyDefinition ActualResidenceAddress { get; }

        IPropertyDefinition EmailAddress { get; }

        IPropertyDefinition DriverLicense { get; }

        IPropertyDefinition Citizenship { get; }

        IPropertyDefinition EmailType { get; }

        IPropertyDefinition IssueDate { get; }

        IPropertyDefinition PermanentRegistrationDate { get; }

        IPropertyDefinition BirthDate { get; }

        IPropertyDefinition ValidFrom { get; }

        IPropertyDefinition IdentityDocumentType { get; }

        IPropertyDefinition IdentityDocument { get; }

        IPropertyDefinition PersonName { get; }

        IPropertyDefinition InnSeriesNumber { get; }

        IPropertyDefinition WhomIssued { get; }

        IPropertyDefinition SubdivisionCode { get; }

        IPropertyDefinition ContactType { get; }

        IPropertyDefinition BirthPlace { get; }

        IPropertyDefinition Education { get; }

        IPropertyDefinition PatronymicName { get; }

        IPropertyDefinition Sex { get; }

        IPropertyDefinition MedicalInsurancePolicy { get; }

        IPropertyDefinition InformationChangingName { get; }

        IPropertyDefinition FullName { get; }

        IPropertyDefinition CivilStatus { get; }

        IPropertyDefinition SeriesNumber { get; }

        IPropertyDefinition Snils { get; }

        IPropertyDefinition Validity { get; }

        IPropertyDefinition ContactPhone { get; }

        IPropertyDefinition ScientificDegreeRank { get; }

        IPropertyDefinition Surname { get; }

        IPropertyDefinition Photo { get; }

        IPropertyDefinition Parameter { get; }

        IPropertyDefinition EuropeanArticleNumber { get; }

        IPropertyDefinition ArticleNumber { get; }

        IPropertyDefinition Height { get; }

        IPropertyDefinition PackingHeight { get; }

        IPropertyDefinition GuaranteePeriod { get; }

        IPropertyDefinition Depth { get; }

        IPropertyDefinition ProductionDate { get; }

        IPropertyDefinition Length { get; }

        IPropertyDefinition PackageLength { get; }

        IPropertyDefinition ManufacturerCode { get; }

        IPropertyDefinition CompleteSet { get; }

        IPropertyDefinition GrossMass { get; }

        IPropertyDefinition NetMass { get; }

        IPropertyDefinition ModelName { get; }

        IPropertyDefinition ValueAddedTax { get; }

        IPropertyDefinition Volume { get; }

        IPropertyDefinition Manufacturer { get; }

        IPropertyDefinition Series { get; }

        IPropertyDefinition ExpirationDate { get; }

        IPropertyDefinition ServiceLife { get; }

        IPropertyDefinition CountryManufacturer { get; }

        IPropertyDefinition StorageTemperature { get; }

        IPropertyDefinition Colour { get; }

        IPropertyDefinition Price { get; }

        IPropertyDefinition Width { get; }

        IPropertyDefinition PackingWidth { get; }

        IPropertyDefinition Barcode { get; }

        IPropertyDefinition Note { get; }

        IPropertyDefinition Distributor { get; }

        IPropertyDefinition DocumentClass { get; }

        IPropertyDefinition NumberDesignationDocument { get; }

        IPropertyDefinition ChangeType { get; }

        IPropertyDefinition KgsGroup { get; }

        IPropertyDefinition MksCode { get; }

        IPropertyDefinition OksCode { get; }

        IPropertyDefinition ApprovingAuthority { get; }

        IPropertyDefinition PublicationInfo { get; }

        IPropertyDefinition DeveloperDocument { get; }

        IPropertyDefinition Approved { get; }

        IPropertyDefinition StartDate { get; }

        IPropertyDefinition FinishDate { get; }

        IPropertyDefinition ChangeRevisionDate { get; }

        IPropertyDefinition AcceptanceApprovalDate { get; }

        IPropertyDefinition ComplianceDocument { get; }

        IPropertyDefinition ReplacedByInsteadOf { get; }

        IPropertyDefinition ReplacementDocument { get; }

        IPropertyDefinition ReplacementDocuments { get; }

        IPropertyDefinition ChangeNumber { get; }

        IPropertyDefinition ApplicationFeatures { get; }

        IPropertyDefinition DsopBelonging { get; }

        IPropertyDefinition DocumentStatus { get; }

        IPropertyDefinition HarmonizationDegree { get; }

        IPropertyDefinition DegreeComplianceStandard { get; }

        IPropertyDefinition ProcedureApplicationDocument { get; }

        IPropertyDefinition ApprovedDocument { get; }

        IPropertyDefinition DocumentIndex { get; }

        IPropertyDefinition LoodsmanDocGuid { get; }

        IPropertyDefinition LoodsmanDocKeyAttr { get; }

        IPropertyDefinition LoodsmanDocType { get; }

        IPropertyDefinition LoodsmanDocVersion { get; }

        IPropertyDefinition DynamicValueDimensionTypePropDef { get; }

        IPropertyDefinition DynamicValueDesignationK3dPropDef { get; }

        IPropertyDefinition LoodsmanSrcDocsTable { get; }

        IPropertyDefinition LoodsmanDocName { get; }

        IPropertyDefinition CreateStringPropertyDefinition(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreateStringPropertyDefinition(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefInteger(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefInteger(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefDouble(IPropDefGroup propDefGroup, string name, IMeasureEntity measureEntity, string code);

        IPropertyDefinition CreatePropDefDouble(Guid id, IPropDefGroup propDefGroup, string name, IMeasureEntity measureEntity, string code);

        IPropertyDefinition CreatePropertyDefinition(IPropDefGroup propDefGroup, PropertyDefinitionType binary, string name, string code);

        IPropertyDefinition CreatePropertyDefinition(Guid id, IPropDefGroup propDefGroup, PropertyDefinitionType binary, string name, string code);

        IPropertyDefinition CreatePropDefBoolean(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefBoolean(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreateDateTimePropertyDefinition(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreateDateTimePropertyDefinition(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreateEnumPropertyDefinition(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreateEnumPropertyDefinition(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefImage(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefImage(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefRtf(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefRtf(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefTable(IPropDefGroup propDefGroup, string name, string code);

        IPropertyDefinition CreatePropDefTable(Guid id, IPropDefGroup propDefGroup, string name, string code);

        IPropDefCatalog AllPropDefsCatalog { get; }

        IModelCollection<IPropertyDefinition> AllPropertyDefinitions { get; }

        IModelCollection<IPropDefGroup> AllPropDefGroups { get; }

        IPropertyDefinition GetPropertyDefinitionByAbsoluteCode(string absoluteCode);

        ITablePropertyDefinitionColumn GetTablePropertyDefinitionColumnByAbsoluteCode(string absoluteCode);

        IPropertyDefinition GetPropertyDefinitionByCode(string code);

        IPropertyDefinition ElementDisplayNamePropDef { get; }

        IPropertyDefinition ViewpointFilePathPropDef { get; }

        IPropertyDefinition ViewpointFileNamePropDef { get; }
    }
}
