/*
 * Declares standard size operations: paged elements by assortment, the named path to an object,
 * and the defined dimensions. It also covers designation templates, which can be created, read,
 * read with units and updated, and the creation of a standard size element.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The standard sizes data service of one user's API context.
/// </summary>
public interface IStandardSizesDataService : IDataService
{
    Task<IPaginatedList<IElement>> GetByAssortment(IGetStandardSizeRequest request, CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetPathAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the other members, this read has no default for its cancellation token, so callers
    /// must pass one.
    /// </summary>
    Task<List<IPropertyDefinitionBase>> GetDefinedDimensionsAsync(CancellationToken cancellationToken);

    Task<IStandardsizeDesignationTemplate> CreateTemplateAsync(ICreateStandardsizeTemplateRequest request, CancellationToken cancellationToken = default);

    Task<IStandardsizeDesignationTemplate> GetTemplateAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the template as a property owner response rather than as a designation template.
    /// </summary>
    Task<IPropertyOwnerResponse> GetTemplateWithUnitsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IStandardsizeDesignationTemplate> UpdateTemplateAsync(IUpdateStandardSizeTemplateRequest request, CancellationToken cancellationToken = default);

    Task<IElement> CreateAsync(ICreateStandardsizeRequest request, CancellationToken cancellationToken = default);
}
