/*
 * Serves assortment instances from the FullMdm session: elements that are linked to an assortment,
 * a material and a standard size through three link definition ends. GetAsync finds instances by
 * intersecting the standard size's link with the material's link, then maps each one and splits
 * its designation property into parts. CreateAsync creates the element through the element data
 * service and then links it to its three owners inside one Transaction call. GetPathAsync takes
 * the path of the first instance of a matching standard size, or else walks a localized reference,
 * catalog and group tree by a name built from the assortment. The localized reference and catalog
 * names that this walk needs are read once, in the constructor.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System.Linq;
using IElement = Welletec.Polynom.Web.Api.Client.Interfaces.IElement;
using ILink = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using IStringPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification
{
    public class AssortmentInstancesDataService : DataService<IIdentifiableObject>, IAssortmentInstancesDataService
    {
        private readonly IElementDataService _elementDataService;
        private readonly ILinkInstanceDataService _linkInstanceDataService;
        private readonly IStandardSizesDataService _standardSizesDataService;
        private readonly IMaterialsLocalizationDataService _materialsLocalizationDataService;
        private readonly IPropertySearchDataService _propertySearchDataService;

        /// <summary>
        /// Link definition end codes looked up with Session.Objects.Get; each of the three instance
        /// codes ties an instance to one owner, and GetLinkedObject maps each to its own not-found
        /// exception.
        /// </summary>
        private const string InstanceAssortmentAssortmentLinkDefEndCode = "ld:ExSortSortLinkCode::lde:Source";
        private const string InstanceAssortmentMaterialLinkDefEndCode = "ld:ExSortMatLinkCode::lde:Source";
        private const string InstanceAssortmentStandardSizeLinkDefEndCode = "ld:ExSortSizeLinkCode::lde:Source";

        /// <summary>
        /// Used only by GenerateAssortmentInstancesGroupName to reach the link between an
        /// assortment and its material.
        /// </summary>
        private const string AssortmentMaterialsLinkDefEndCode = "ld:ExMatLinkCode::lde:Source";

        /// <summary>
        /// Set in FillLocalizedParameters and compared by exact string equality against reference
        /// names in GetAssortmentInstancesGroup.
        /// </summary>
        private string _localizedMaterialsAndAssortmentReferenceName;

        /// <summary>
        /// Compared by exact string equality against catalog names under the matched reference.
        /// </summary>
        private string _localizedAssortmentInstancesCatalogName;

        private ILogger<AssortmentInstancesDataService> Logger { get; }

        /// <summary>
        /// Read from the current user on every access; when true, GetAsync drops elements whose
        /// applicability is Forbidden.
        /// </summary>
        private bool ViewApplicableOnly => Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;

        public AssortmentInstancesDataService(ILogger<AssortmentInstancesDataService> logger,
            IElementDataService elementDataService,
            ILinkInstanceDataService linkInstanceDataService,
            IStandardSizesDataService standardSizesDataService,
            IMaterialsLocalizationDataService materialsLocalizationDataService,
            IPropertySearchDataService propertySearchDataService,
            Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession session)
            : base(session)
        {
            Logger = logger;
            _elementDataService = elementDataService;
            _linkInstanceDataService = linkInstanceDataService;
            _standardSizesDataService = standardSizesDataService;
            _materialsLocalizationDataService = materialsLocalizationDataService;
            _propertySearchDataService = propertySearchDataService;
            // The localized names must be set before GetAssortmentInstancesGroup runs, so they are
            // filled here once per service instance.
            FillLocalizedParameters();
        }

        /// <summary>
        /// Throws DataNotFoundException when the material or the standard size cannot be found, but
        /// returns an empty list when a link definition end or either link is missing.
        /// </summary>
        public async Task<List<IAssortmentInstance>> GetAsync(IGetAssortmentInstanceRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            var apiMaterial = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request.Material.ToApiIdentifier());
            if (apiMaterial == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            var apiStandardSize = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request.StandardSize.ToApiIdentifier());
            if (apiStandardSize == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            // The standard size link is taken from the Source end directly, while the material
            // link is reached through the other end of the Destination end.
            var apiLinkDefEnd = Session.Objects.Get<ILinkDefinitionEnd>(InstanceAssortmentStandardSizeLinkDefEndCode);
            var apiLinkDefEndSource = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExSortMatLinkCode::lde:Destination");

            ILink? linkStandardSize = null;
            ILink? linkMaterial = null;
            if (apiLinkDefEnd != null)
            {
                linkStandardSize = apiStandardSize.GetLink(apiLinkDefEnd);
            }
            if (apiLinkDefEndSource != null)
            {
                linkMaterial = apiLinkDefEndSource.OtherEnd?.GetLink(apiMaterial);
            }

            var list = new List<IAssortmentInstance>();

            if (linkStandardSize == null || linkMaterial == null)
            {
                return list;
            }

            // Intersect keeps only elements linked to both the standard size and the material, so
            // each result belongs to this exact pair.
            foreach (var apiElement in linkStandardSize.Intersect(linkMaterial).GetEnumerable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>())
            {
                // With ViewApplicableOnly off, every intersected element is returned; with it on,
                // only Forbidden ones are skipped.
                if (!ViewApplicableOnly || apiElement.Applicability != Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability.Forbidden)
                {
                    var assortment = AssortmentMapper.ToAssortment(apiElement);
                    ParseDesignation(assortment, apiElement);
                    list.Add(assortment);
                }
            }

            return list;
        }

        /// <summary>
        /// Run wraps the body; the fast path needs a standard size that already has instances,
        /// otherwise the group tree is searched.
        /// </summary>
        public async Task<List<INamedObject>> GetPathAsync(IGetPathAssortmentInstanceRequest request, CancellationToken cancellationToken = default) => await Run(async () =>
        {
            var standardSizeRequest = new GetStandardSizeRequest()
            {
                Assortment = request.Assortment,
                Filter = new StandardsizeFilter()
            };

            // Filtering by material and HasAssortmentInstances limits the sizes to those that
            // should yield instances for this material.
            standardSizeRequest.Filter.Material = request.Material;
            standardSizeRequest.Filter.HasAssortmentInstances = true;

            var standardSizes = (await _standardSizesDataService.GetByAssortment(standardSizeRequest, cancellationToken)).Items;

            // Only the first matching size is used; if it yields no instances,
            // NoAssortmentInstances is thrown rather than falling back to the group lookup.
            if (standardSizes.Count != 0)
            {
                var assortmentInstanceRequest = new GetAssortmentInstanceRequest()
                {
                    Material = request.Material,
                    StandardSize = standardSizes.First(),
                };

                var assortmentInstances = await GetAsync(assortmentInstanceRequest, cancellationToken);

                if (assortmentInstances.Count == 0)
                {
                    throw DataNotFoundException.NoAssortmentInstances();
                }

                return assortmentInstances.First().Path;
            }

            // Reached only when no standard size matched, so the path comes from the catalog group
            // named after the assortment.
            var pathResult = await GetAssortmentInstancesGroup(request.Assortment, cancellationToken);

            if (pathResult == null)
            {
                return new List<INamedObject>();
            }

            return pathResult;
        }, cancellationToken);

        /// <summary>
        /// Counts the items linked to the given element through the standard size link end; returns
        /// 0 when that end or the link is missing, and throws when the element is not found.
        /// </summary>
        public async Task<int> CountAsync(Welletec.Polynom.Web.Api.Client.Interfaces.IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            var apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(request.ToApiIdentifier());
            if (apiElement == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            var apiLinkDefEnd = Session.Objects.Get<ILinkDefinitionEnd>(InstanceAssortmentStandardSizeLinkDefEndCode);

            ILink? link = null;
            if (apiLinkDefEnd != null)
            {
                link = apiElement.GetLink(apiLinkDefEnd);
            }

            return link == null ? 0 : link.LinkedItems.Count;
        }

        public async Task<List<IElement>> CreateAsync(ICreateAssortmentInstanceRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            return await Transaction(Session, async () =>
            {
                // The created element is read through createResult.Result, which waits for
                // creation to finish before each of the three links is made.
                var createResult = _elementDataService.CreateWithValuesAsync(request.AssortmentInstanceData, cancellationToken);

                // Each owner is linked in turn: its link definition end is looked up by code and
                // the new element is passed as the single item linked to that owner.
                var apiLink = Session.Objects.Get<ILinkDefinitionEnd>(InstanceAssortmentAssortmentLinkDefEndCode);
                await _linkInstanceDataService.LinkElementsAsync(IdentifiableObjectMapper.ToIdentifiableObject(apiLink), request.Assortment, new List<IIdentifiableObject>(1) { createResult.Result }, cancellationToken);

                apiLink = Session.Objects.Get<ILinkDefinitionEnd>(InstanceAssortmentMaterialLinkDefEndCode);
                await _linkInstanceDataService.LinkElementsAsync(IdentifiableObjectMapper.ToIdentifiableObject(apiLink), request.Material, new List<IIdentifiableObject>(1) { createResult.Result }, cancellationToken);

                apiLink = Session.Objects.Get<ILinkDefinitionEnd>(InstanceAssortmentStandardSizeLinkDefEndCode);
                await _linkInstanceDataService.LinkElementsAsync(IdentifiableObjectMapper.ToIdentifiableObject(apiLink), request.StandardSize, new List<IIdentifiableObject>(1) { createResult.Result }, cancellationToken);

                // The element is loaded again from the session by its new identifier and evaluated
                // before it is converted for the response.
                var apiElement = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(createResult.Result.ToApiIdentifier());

                apiElement.Evaluate();

                return new List<IElement>() { apiElement.ToElement() };
            });
        }

        #region Private Methods

        /// <summary>
        /// Fills the designation fields of a mapped instance from the element's name and its
        /// designation string property; HasParts ends up true only when an upper part was found.
        /// </summary>
        private void ParseDesignation(IAssortmentInstance assortmentInstance, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiElement)
        {
            if (!apiElement.IsValid())
            {
                assortmentInstance.HasParts = false;
            }

            // The element name stays the prefix when the property is absent, empty or has no "$d"
            // marker.
            assortmentInstance.DesignationPrefix = apiElement.Name;

            if (apiElement.GetPropertyValue("c:@Integration::pd:@Designation_k3d") is IStringPropertyValue propertyValue
                && !string.IsNullOrEmpty(propertyValue.Value))
            {
                var parsedDesignation = propertyValue.Value;

                // Ordinal comparison matches the marker character by character, with no culture
                // rules.
                var designationIndex = parsedDesignation.IndexOf("$d", System.StringComparison.Ordinal);
                if (designationIndex > -1)
                {
                    assortmentInstance.DesignationPrefix = parsedDesignation.Substring(0, designationIndex);

                    // Everything after the "$d" marker is split on ';' and '$', so "ABC$dU;L$P"
                    // gives prefix "ABC", upper "U", lower "L" and postfix "P". Parts that are
                    // missing are left unset.
                    var designationParts = parsedDesignation.Remove(0, designationIndex + "$d".Length).Split(new[] { ';', '$' });

                    // Split always returns at least one item, so index 0 exists; for "ABC$d" it is
                    // empty, which leaves HasParts false.
                    assortmentInstance.DesignationUpperPart = designationParts[0];
                    if (designationParts.Length > 1)
                    {
                        assortmentInstance.DesignationLowerPart = designationParts[1];
                    }
                    if (designationParts.Length > 2)
                    {
                        assortmentInstance.DesignationPostfix = designationParts[2];
                    }
                }
            }

            // Decides HasParts from the upper part alone, whatever was set above; for
            // "ABC$dU;L$P", "U" makes it true.
            assortmentInstance.HasParts = !string.IsNullOrEmpty(assortmentInstance.DesignationUpperPart);
        }

        /// <summary>
        /// Walks reference, then catalog, then a top group named after the first word of the group
        /// name, then its child group with the full name. For example, "Pipe 20" looks for top
        /// group "Pipe" and then child "Pipe 20". Each missing step throws.
        /// </summary>
        private async Task<List<INamedObject>?> GetAssortmentInstancesGroup(IIdentifiableObject assortment, CancellationToken cancellationToken = default)
        {
            // The group name is built first, so its ApiObject exceptions come before any catalog
            // check.
            var groupName = GenerateAssortmentInstancesGroupName(assortment);

            var materialsAndAssortmentReferenceName = Session.Objects.AllReferences.FirstOrDefault(
                apiReference => apiReference.Name == _localizedMaterialsAndAssortmentReferenceName);
            if (materialsAndAssortmentReferenceName == null)
            {
                throw DataNotFoundException.ElementCatalog();
            }

            var instancesCatalog = materialsAndAssortmentReferenceName.Catalogs
                .FirstOrDefault(apiCatalog =>
                    apiCatalog.Name == _localizedAssortmentInstancesCatalogName);
            if (instancesCatalog == null)
            {
                throw DataNotFoundException.ElementCatalog();
            }

            // A null or empty name means the material link property was not a string value, so no
            // group can match.
            if (string.IsNullOrEmpty(groupName))
            {
                throw DataNotFoundException.NoAssortmentInstances();
            }

            // Split with no arguments breaks on whitespace, and First takes the assortment name
            // part of "name value".
            var standardClassesGroup = instancesCatalog.Groups.FirstOrDefault(
                apiGroup => apiGroup.Name == groupName.Split().First());
            if (standardClassesGroup == null)
            {
                throw DataNotFoundException.NoAssortmentInstances();
            }

            var instancesGroup = standardClassesGroup.Groups.FirstOrDefault(
                apiGroup => apiGroup.Name == groupName);
            if (instancesGroup == null)
            {
                throw DataNotFoundException.NoAssortmentInstances();
            }

            return PathMapper.Map(instancesGroup.GetPath());
        }

        /// <summary>
        /// Builds "assortment name + space + value", where the value is the first property of the
        /// first link instance on the assortment's material link; it throws ApiObject when the
        /// link, the instance or the property is missing, and returns null for a non-string value.
        /// </summary>
        private string? GenerateAssortmentInstancesGroupName(IIdentifiableObject assortment)
        {
            var apiAssortment = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement>(assortment.ToApiIdentifier());

            var apiMaterial = Session.Objects.Get<ILinkDefinitionEnd>(AssortmentMaterialsLinkDefEndCode);
            // The material link is reached from the other end of the Source end, with the
            // assortment element as the owner.
            var linkMaterial = apiMaterial?.OtherEnd?.GetLink(apiAssortment);

            if (linkMaterial == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            var linkInstance = linkMaterial.LinkedInstances.FirstOrDefault();
            if (linkInstance == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            var property = linkInstance.Properties.FirstOrDefault();
            if (property == null)
            {
                throw DataNotFoundException.ApiObject();
            }

            if (property.Value is IStringPropertyValue stringPropertyValue)
            {
                return apiAssortment.Name + " " + stringPropertyValue.Value;
            }

            return null;
        }

        /// <summary>
        /// Resolves both names through the localization service, passing a lookup key and a
        /// DataStrings resource value.
        /// </summary>
        private void FillLocalizedParameters()
        {
            _localizedMaterialsAndAssortmentReferenceName = _materialsLocalizationDataService.GetTranslateValue(
                "MaterialsAndSortamentsReferenceName", DataStrings.MaterialsAndSortamentsName);
            _localizedAssortmentInstancesCatalogName = _materialsLocalizationDataService.GetTranslateValue(
                "AssortmentInstancesName", DataStrings.AssortmentInstancesName);
        }


        #endregion Private Methods

        #region For Tests

        /// <summary>
        /// Locates an instance by its location string and returns its three linked owners alongside
        /// the instance itself; it throws Element when the location is not an element.
        /// </summary>
        public async Task<IAssortmentInstanceLinkablesResponse> GetLinkedObjectsAsync(string location, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;

            if (Session.Objects.Locate(location) is not Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiAssortmentInstance)
            {
                throw DataNotFoundException.Element();
            }

            var response = new AssortmentInstanceLinkablesResponse()
            {
                Assortment = GetLinkedObject(apiAssortmentInstance, InstanceAssortmentAssortmentLinkDefEndCode),
                Material = GetLinkedObject(apiAssortmentInstance, InstanceAssortmentMaterialLinkDefEndCode),
                StandardSize = GetLinkedObject(apiAssortmentInstance, InstanceAssortmentStandardSizeLinkDefEndCode),
                AssortmentInstance = apiAssortmentInstance.ToClassificationObject()
            };

            return response;
        }

        /// <summary>
        /// Follows the other end of the given link definition end from the instance and returns the
        /// source item of the first link instance found.
        /// </summary>
        private IClassifiableObject GetLinkedObject(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement apiAssortmentInstance, string linkDefEndCode)
        {
            var apiLinkDefEnd = Session.Objects.Get<ILinkDefinitionEnd>(linkDefEndCode);
            var link = apiAssortmentInstance.GetLink(apiLinkDefEnd.OtherEnd);

            var linkInstance = link?.LinkedInstances.FirstOrDefault();
            if (linkInstance != null)
            {
                return linkInstance.SourceLinkableItem.ToClassificationObject();
            }

            // Maps the link code to an owner-specific not-found exception so callers can tell
            // which link is missing; any other code gets the generic LinkInstance exception.
            throw linkDefEndCode switch
            {
                InstanceAssortmentAssortmentLinkDefEndCode => DataNotFoundException.LinkInstanceAssortment(),
                InstanceAssortmentMaterialLinkDefEndCode => DataNotFoundException.LinkInstanceMaterial(),
                InstanceAssortmentStandardSizeLinkDefEndCode => DataNotFoundException.LinkInstanceStandardSize(),
                _ => DataNotFoundException.LinkInstance(),
            };
        }

        #endregion For Tests

    }
}
