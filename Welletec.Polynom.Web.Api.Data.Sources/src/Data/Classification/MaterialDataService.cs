/*
 * Reads, creates and maps material elements through the session's object model. GetMaterialsAsync
 * follows one link definition end from an assortment element to its linked elements, maps each
 * through Map to set the material flags, and can filter the result by name. GetMaterialsPathAsync
 * walks a fixed chain of reference, catalog and group matched by name, and returns the group's
 * path. CreateAsync runs group lookup, element creation, document checks and linking inside a
 * Transaction call. After that call returns, it sets property values and reads the element back
 * through the element service.
 */
using System.Globalization;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ApiIElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using ApiIDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IElement = Welletec.Polynom.Web.Api.Client.Interfaces.IElement;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ISinglePropertyValueOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISinglePropertyValueOwner;
using ITablePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <inheritdoc cref="IMaterialDataService" />
public class MaterialDataService : DataService<IIdentifiableObject>, IMaterialDataService
{
    /// <summary>
    /// Сервис для работы с данными <see cref="IElement"/>.
    /// </summary>
    private readonly IElementDataService _elementDataService;

    /// <summary>
    /// Менеджер файлов.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    /// <summary>
    /// Сервис для работы с данными <see cref="ILinkInstance"/>.
    /// </summary>
    private readonly ILinkInstanceDataService _linkInstanceDataService;

    /// <summary>
    /// Сервис для работы с данными владельцев свойств.
    /// </summary>
    private readonly IPropertyOwnerDataService _propertyOwnerDataService;

    /// <summary>
    /// Логгер.
    /// </summary>
    private ILogger<MaterialDataService> Logger { get; }

    /// <summary>
    /// Cоздани экземпляр класса <see cref="MaterialDataService"/>.
    /// </summary>
    /// <param name="logger">Логгер.</param>
    /// <param name="session">Сессия.</param>
    /// <param name="fileManagerService">Менеджер файлов.</param>
    /// <param name="elementDataService">Сервис для работы с данными <see cref="IElement"/>.</param>
    /// <param name="linkInstanceDataService">Сервис для работы с данными <see cref="ILinkInstanceDataService"/>.</param>
    /// <param name="propertyOwnerDataService">Сервис для работы с данными владельцев свойств.</param>
    public MaterialDataService
    (
        ILogger<MaterialDataService> logger,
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

    /// <summary>
    /// Returns null for null input. Otherwise it converts through ElementMapper, sets IsMaterial
    /// when the element realizes the known Materials concept, and sets IsAssortmentInstancesOwner
    /// when it realizes either that concept or the concept found by the sortament code. Both
    /// concepts are looked up again on every call.
    /// </summary>
    private IElement Map(ApiIElement apiSource)
    {
        if (apiSource == null)
        {
            return null;
        }

        var element = ElementMapper.ToElement(apiSource);
        var materialsContract = Session.Objects.GetKnownConcept(KnownConceptKind.Materials);
        var sortamentContract = Session.Objects.GetByCode<IConcept>(SystemEntityCodes.SortamentConcept);
        element.IsMaterial = apiSource.Realizes(materialsContract);
        element.IsAssortmentInstancesOwner = apiSource.Realizes(materialsContract) || apiSource.Realizes(sortamentContract);
        return element;
    }

    /// <summary>
    /// Matched by exact string equality in GetMaterialsPathAsync, so a reference, catalog or group
    /// stored under a different name yields no path.
    /// </summary>
    private const string MaterialsAndSortamentsName = "Материалы и Сортаменты";
    private const string MaterialsName = "Материалы";
    private const string DifferentMaterialsName = "Материалы разные";

    /// <inheritdoc />
    public async Task<List<IElement>> GetMaterialsAsync(IGetMaterialRequest request, CancellationToken cancellationToken = default)
    {
        // The body runs synchronously, and awaiting an already completed task returns at once.
        await Task.CompletedTask;
        List<IElement> materials = new ();

        // A missing assortment raises DataNotFoundException instead of giving an empty list.
        var apiAssortment = Session.Objects.Get<ApiIElement>(request.Assortment.ToApiIdentifier())
            ?? throw DataNotFoundException.Element();

        // If this link definition end is not found, or the assortment has no link for it, the
        // result is an empty list.
        var facet = Session.Objects.Get<ILinkDefinitionEnd>("ld:ExMatLinkCode::lde:Destination");

        var link = facet != null ? apiAssortment.GetLink(facet) : null;
        if (link != null)
        {
            foreach (var linkable in link.LinkedItems)
            {
                var apiElement = linkable.LinkedElement;
                // Linked items with no element are skipped, so the result can be shorter than
                // LinkedItems.
                if (apiElement is not null)
                {
                    var element = Map(apiElement);
                    materials.Add(element);
                }
            }
        }

        // The filter is a case-insensitive substring match under the current culture. For example,
        // the filter "steel" keeps "Stainless Steel", because IndexOf returns 10. A null or empty
        // filter returns every material.
        if (string.IsNullOrEmpty(request.FilterString) is false && materials.Count > 0)
        {
            var filteredMaterials = new List<IElement>();
            var comparer = CultureInfo.CurrentCulture;
            foreach (var material in materials.Where(material => comparer.CompareInfo.IndexOf(material.Name, request.FilterString, CompareOptions.IgnoreCase) >= 0))
            {
                filteredMaterials.Add(material);
            }
            return filteredMaterials;
        }

        return materials;
    }

    /// <inheritdoc />
    public async Task<List<INamedObject>> GetMaterialsPathAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Each step takes the first match by name. A miss at any step makes the path null, and
        // that null goes to PathMapper.Map as is.
        var reference = Session.Objects.AllReferences.FirstOrDefault(apiX => apiX.Name == MaterialsAndSortamentsName);
        var catalog = reference?.Catalogs.FirstOrDefault(apiX => apiX.Name == MaterialsName);
        var group = catalog?.Groups.FirstOrDefault(apiX => apiX.Name == DifferentMaterialsName);
        var path = group?.GetPath();
        return PathMapper.Map(path);
    }

    /// <inheritdoc />
    public async Task<IElement> CreateAsync(ICreateMaterial request, CancellationToken cancellationToken = default)
    {
        // Declared outside the transaction lambda so that the created element can still be used
        // after the transaction, for setting properties and reloading.
        ApiIElement apiElement = null;
        await Transaction(Session, async () =>
        {
            var apiGroup = Session.Objects.Get<IGroup>(request.MaterialGroup.ToApiIdentifier())
                ?? throw DataNotFoundException.ElementGroup();
            // The element is created before the documents are checked, so any later throw comes
            // after creation, inside the transaction call.
            apiElement = apiGroup.CreateElement(null);
            ApiIDocument materialDocument;
            // The reference may point to a document or to a multi-cataloged item. For an item, its
            // GroupPropertyOwner is cast to a document. Any other type id raises
            // DataNotFoundException.
            if (request.MaterialDocument.TypeId == IdentifiableObjectType.Document)
            {
                materialDocument = Session.Objects.Get<ApiIDocument>(request.MaterialDocument.ToApiIdentifier());
            }
            else if (request.MaterialDocument.TypeId == IdentifiableObjectType.MultiCatalogedItem)
            {
                var multiCatalogedItem = Session.Objects.Get<IMultiCatalogedItem>(request.MaterialDocument.ToApiIdentifier());
                materialDocument = (ApiIDocument)multiCatalogedItem?.GroupPropertyOwner;
            }
            else
            {
                throw DataNotFoundException.Document();
            }

            // A failed lookup, or an item with no group property owner, is reported as
            // AccessDeniedException for writing the document.
            if (materialDocument == null)
            {
                throw AccessDeniedException.WriteDocument();
            }

            // This is resolved the same way as the material document, but only to check that it
            // exists. The request's own identifier, not the resolved document, is what goes to
            // LinkMaterialsAssortmentsAsync.
            ApiIDocument standardSpecificationDocument;
            if (request.StandardSpecificationsDocument.TypeId == IdentifiableObjectType.Document)
            {
                standardSpecificationDocument = Session.Objects.Get<ApiIDocument>(request.StandardSpecificationsDocument.ToApiIdentifier());
            }
            else if (request.StandardSpecificationsDocument.TypeId == IdentifiableObjectType.MultiCatalogedItem)
            {
                var multiCatalogedItem = Session.Objects.Get<IMultiCatalogedItem>(request.StandardSpecificationsDocument.ToApiIdentifier());
                standardSpecificationDocument = (ApiIDocument)multiCatalogedItem?.GroupPropertyOwner;
            }
            else
            {
                throw DataNotFoundException.Document();
            }

            if (standardSpecificationDocument == null)
            {
                throw AccessDeniedException.WriteStandardSpecifications();
            }

            // The element is first linked to the material document, and then to the single
            // requested assortment under the standard specifications document.
            apiElement.LinkDocument(materialDocument);
            await _linkInstanceDataService.LinkMaterialsAssortmentsAsync(
                apiElement.ToGetByIdRequest(),
                new List<IIdentifiableObject>(1) { request.Assortment },
                request.StandardSpecificationsDocument,
                cancellationToken
            );
        });

        // Runs after the transaction call has returned. Values, property list and added concepts
        // are passed on unchanged, with the new element as owner.
        await _propertyOwnerDataService.SetPropertyValuesAsync(new SetPropertyValuesRequest
        {
            Owner = apiElement.ToIdentifiableObject(),
            Values = request.PropertyValues,
            Properties = request.Properties,
            AddedOwnConcepts = request.AddedOwnConcepts
        }, cancellationToken);

        // The result is what the element service reads back after all the changes, not the output
        // of Map.
        var element = await _elementDataService.GetByIdAsync(apiElement.ToGetByIdRequest(), cancellationToken);

        return element;
    }

    /// <summary>
    /// Returns true when the property has an appointed formula. For a table property with a
    /// contract source, each column's owner base group is also checked: if it is a formula
    /// appointer, the method looks for a formula whose target qualifier equals the nested wrapper
    /// for that column. The flag is reassigned for each such column, so the last column that is a
    /// formula appointer decides it.
    /// </summary>
    private bool CheckIfEvaluated(IProperty apiProperty)
    {
        var isPropertyEvaluated = apiProperty.EvaluationPropertyInfo?.AppointedFormula != null;
        var isFormulaAppointable = false;

        if (apiProperty.Definition is ITablePropertyDefinition apiPropertyDefinition)
        {
            foreach (var column in apiPropertyDefinition.Columns)
            {
                if (apiProperty.ContractPropertySource is not null)
                {
                    var nestedSourceWrapper = apiProperty.ContractPropertySource.NestedContractPropertySourceWrappers
                    .FirstOrDefault(wrapper => wrapper.NestedItem == column);

                    if (column.GetPropertyDefinition().OwnerBaseGroup is IFormulaAppointer owner)
                    {
                        isFormulaAppointable = owner.AllAppointedFormulas
                        .Any(apiFormula => apiFormula.FormulaTargetQualifier == nestedSourceWrapper);
                    }
                }
            }
        }

        return isPropertyEvaluated || isFormulaAppointable;
    }
}
