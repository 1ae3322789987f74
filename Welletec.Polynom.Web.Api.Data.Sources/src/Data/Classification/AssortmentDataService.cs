/*
 * Serves assortment data from the session object model: it lists the elements linked to a
 * material, builds the catalog path of the assortment group, and creates assortment elements.
 * Creation resolves the group and both documents, creates the element, links the document and
 * links the material inside one transaction. After that transaction returns, it sets property
 * values and reloads the element through the injected services. Map marks each returned element as
 * a material or an assortment-instance owner by which concepts it realizes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IApiConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IApiDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IApiElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IApiFormulaAppointer = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaAppointer;
using IApiGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup;
using IApiLink = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink;
using IApiLinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using IApiMultiCatalogedItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMultiCatalogedItem;
using IApiProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;
using IApiTablePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition;
using IElement = Welletec.Polynom.Web.Api.Client.Interfaces.IElement;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification
{
    public class AssortmentDataService : DataService<IIdentifiableObject>, IAssortmentDataService
    {
        /// <summary>
        /// These names are compared with exact string equality in GetPathAsync against the
        /// reference, catalog and group names, so a node with a different name or case is not
        /// matched.
        /// </summary>
        private const string MaterialsAndSortamentsName = "Материалы и Сортаменты";
        private const string SortamentsName = "Сортаменты";

        private readonly IElementDataService _elementDataService;
        private readonly IFileManagerService _fileManagerService;
        private readonly ILinkInstanceDataService _linkInstanceDataService;
        private readonly IPropertyOwnerDataService _propertyOwnerDataService;

        public AssortmentDataService(
            ILogger<AssortmentDataService> logger,
            ISession session,
            IFileManagerService fileManagerService,
            IElementDataService elementDataService,
            ILinkInstanceDataService linkInstanceDataService,
            IPropertyOwnerDataService propertyOwnerDataService
        ) : base(session)
        {
            Logger = logger;
            _fileManagerService = fileManagerService;
            _elementDataService = elementDataService;
            _linkInstanceDataService = linkInstanceDataService;
            _propertyOwnerDataService = propertyOwnerDataService;
        }

        private ILogger<AssortmentDataService> Logger { get; }

        /// <summary>
        /// Read again on every access, so a change to the current user's options takes effect on
        /// the next call.
        /// </summary>
        private bool ViewApplicableOnly => Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;

        /// <summary>
        /// Returns null for null input. Both concepts are looked up on every call.
        /// IsAssortmentInstancesOwner is true when the element realizes either the materials
        /// concept or the sortament concept, so every element with IsMaterial set is also an owner.
        /// </summary>
        private IElement? Map(IApiElement? apiSource)
        {
            if (apiSource is null) return null;
            var source = apiSource.ToElement();
            var apiMaterialsContract = Session.Objects.GetKnownConcept(KnownConceptKind.Materials);
            var sortamentsConcept = Session.Objects.GetByCode<IApiConcept>(SystemEntityCodes.SortamentConcept);
            source.IsMaterial = apiSource.Realizes(apiMaterialsContract);
            source.IsAssortmentInstancesOwner = apiSource.Realizes(apiMaterialsContract) ||
                                                apiSource.Realizes(sortamentsConcept);

            return source;
        }

        public async Task<List<IElement>> GetByMaterialAsync(IGetAssortmentRequest request,
            CancellationToken cancellationToken = default)
        {
            // No work here is awaited; this keeps the async signature while the body runs
            // synchronously on the caller's thread.
            await Task.CompletedTask;
            var result = new List<IElement>();
            var apiMaterial = Session.Objects.Get<IApiElement>(request.Material.ToApiIdentifier());
            if (apiMaterial is null) throw DataNotFoundException.Element();
            // If the link definition end is not found, or the material has no link for it, apiLink
            // stays null and the result is an empty list.
            var apiLinkDefinition = Session.Objects.Get<IApiLinkDefinitionEnd>("ld:ExMatLinkCode::lde:Source");
            IApiLink? apiLink = null;
            if (apiLinkDefinition is not null) apiLink = apiMaterial.GetLink(apiLinkDefinition);

            if (apiLink is not null)
                foreach (var apiLinkable in apiLink.LinkedItems)
                {
                    var apiElement = apiLinkable.LinkedElement;
                    if (apiElement is null) continue;
                    // Forbidden elements are dropped only when the user option is on; otherwise
                    // they are returned like any other element.
                    if (ViewApplicableOnly && apiElement.Applicability == Applicability.Forbidden) continue;
                    var element = Map(apiElement);
                    if (element is not null) result.Add(element);
                }

            // A null or empty filter returns every linked element. An empty result is returned as
            // is without filtering.
            if (string.IsNullOrEmpty(request.FilterString) || result.Count <= 0) return result;

            var filtered = new List<IElement>();
            var cultureInfo = Thread.CurrentThread.CurrentCulture;
            // Matches substrings, not prefixes, under the current thread culture, ignoring case:
            // for example, filter "steel" keeps "Stainless Steel 304" because IndexOf returns 10,
            // which is at least 0.
            foreach (var element in result)
                if (cultureInfo.CompareInfo.IndexOf(element.Name, request.FilterString, CompareOptions.IgnoreCase) >= 0)
                    filtered.Add(element);
            return filtered;
        }

        public async Task<List<INamedObject>> GetPathAsync(CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // Each level takes the first child whose name matches. A missing reference, catalog or
            // group makes every later step null through ?., so PathMapper.Map receives null.
            var apiReference = Session.Objects.AllReferences.FirstOrDefault(apiX =>
                apiX.Name == MaterialsAndSortamentsName);
            var apiCatalog = apiReference?.Catalogs.FirstOrDefault(apiX => apiX.Name == SortamentsName);
            var apiGroup =
                apiCatalog?.Groups.FirstOrDefault(apiX => apiX.Name == SortamentsName);
            var apiPath = apiGroup?.GetPath();
            return PathMapper.Map(apiPath);
        }

        /// <summary>
        /// True when the property itself has an appointed formula. For a table property with a
        /// contract source, each column is paired with its nested source wrapper, and the column
        /// counts as evaluated when a formula of the column's owner base group targets that
        /// wrapper.
        /// </summary>
        private bool CheckIfEvaluated(IApiProperty apiProperty)
        {
            var isEvaluated = apiProperty.EvaluationPropertyInfo?.AppointedFormula is not null;
            var containsEvaluatedColumn = false;

            if (apiProperty.Definition is IApiTablePropertyDefinition apiDefinition)
                foreach (var column in apiDefinition.Columns)
                    if (apiProperty.ContractPropertySource is not null)
                    {
                        var nested = apiProperty.ContractPropertySource.NestedContractPropertySourceWrappers
                            .FirstOrDefault(wrapper => wrapper.NestedItem == column);
                        if (column.GetPropertyDefinition().OwnerBaseGroup is IApiFormulaAppointer appointer)
                            containsEvaluatedColumn =
                                appointer.AllAppointedFormulas.Any(apiFormula =>
                                    apiFormula.FormulaTargetQualifier == nested);
                    }

            return isEvaluated || containsEvaluatedColumn;
        }

        public async Task<IElement?> CreateAssortmentAsync(ICreateAssortmentRequest request,
            CancellationToken cancellationToken = default)
        {
            IApiElement? apiAssortmentElement = null;
            // Group lookup, document resolution, element creation and both link steps run in one
            // DataService.Transaction. An exception thrown inside leaves this method before any
            // property values are set.
            await DataService.Transaction(Session, async () =>
            {
                var apiGroup = Session.Objects.Get<IApiGroup>(request.AssortmentGroup.ToApiIdentifier());
                if (apiGroup is null) throw DataNotFoundException.ElementGroup();

                IApiDocument? apiAssortmentDocument;
                // The document may be given directly or as a standard appendix. For an appendix,
                // the cataloged item's GroupPropertyOwner is cast to a document, and that cast
                // throws if the owner is not a document. Any other type id is reported as document
                // not found.
                if (request.AssortmentDocument.TypeId == IdentifiableObjectType.Document)
                    apiAssortmentDocument = Session.Objects.Get<IApiDocument>(request.AssortmentDocument
                        .ToApiIdentifier());
                else if (request.AssortmentDocument.TypeId == IdentifiableObjectType.StandardAppendix)
                    apiAssortmentDocument = (IApiDocument)Session.Objects.Get<IApiMultiCatalogedItem>(request.AssortmentDocument
                        .ToApiIdentifier())?.GroupPropertyOwner;
                else
                    throw DataNotFoundException.Document();

                // A lookup that yields null is reported as access denied, not as not found.
                if (apiAssortmentDocument is null)
                    throw AccessDeniedException.WriteDocument();

                // Resolved by the same rules as the assortment document, with its own
                // access-denied exception.
                IApiDocument? apiSpecificationsDocument;
                if (request.StandardSpecificationsDocument.TypeId == IdentifiableObjectType.Document)
                    apiSpecificationsDocument = Session.Objects.Get<IApiDocument>(request
                        .StandardSpecificationsDocument.ToApiIdentifier());
                else if (request.StandardSpecificationsDocument.TypeId == IdentifiableObjectType.StandardAppendix)
                    apiSpecificationsDocument = (IApiDocument)Session.Objects.Get<IApiMultiCatalogedItem>(request
                        .StandardSpecificationsDocument.ToApiIdentifier())?.GroupPropertyOwner;
                else
                    throw DataNotFoundException.Document();

                if (apiSpecificationsDocument is null)
                    throw AccessDeniedException.WriteStandardSpecifications();

                // The new element is created in the requested group, then attached to the resolved
                // assortment document.
                apiAssortmentElement = apiGroup.CreateElement(null);
                apiAssortmentElement.LinkDocument(apiAssortmentDocument);

                // The specifications document is passed as the identifier from the request, not as
                // the resolved document. The material is linked as a one-item list.
                await _linkInstanceDataService.LinkMaterialsAssortmentsAsync(apiAssortmentElement.ToGetByIdRequest(),
                    new List<IIdentifiableObject> { request.Material },
                    request.StandardSpecificationsDocument, cancellationToken);
            });

            // Runs after the transaction has finished, in a separate step. It uses the element
            // assigned inside the transaction delegate, which is non-null whenever the transaction
            // completed without throwing.
            await _propertyOwnerDataService.SetPropertyValuesAsync(new SetPropertyValuesRequest
            {
                Owner = apiAssortmentElement.ToIdentifiableObject(),
                Values = request.PropertyValues,
                Properties = request.Properties,
                AddedOwnConcepts = request.AddedOwnConcepts
            }, cancellationToken);

            // The element is reloaded through the element service, so the result reflects the
            // values just set. It can still be null, as that service's return type allows.
            return await _elementDataService.GetByIdAsync(apiAssortmentElement.ToGetByIdRequest(), cancellationToken);
        }
    }
}
