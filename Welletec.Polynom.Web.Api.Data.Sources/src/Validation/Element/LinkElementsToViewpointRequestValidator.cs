using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Element;

/// <summary>
/// Валидатор запроса на привязку элементов сл к видовой точке или 3д-модели. 
/// </summary>
public class LinkElementsToViewpointRequestValidator : AbstractValidator<ILinkElementsToViewpointRequest>
{
    public LinkElementsToViewpointRequestValidator()
    {
        // Linking needs at least one element, and the viewpoint must be set and differ from
        // IdentifiableObject.DefaultObject.
        RuleFor(x => x.Elements).NotEmpty();
        RuleFor(x => x.Viewpoint).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
