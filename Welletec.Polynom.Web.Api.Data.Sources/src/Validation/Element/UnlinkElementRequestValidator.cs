using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Element;

/// <summary>
/// Валидатор запроса на отвязку элементов сл от видовой точки или 3d-модели.
/// </summary>
public class UnlinkElementRequestValidator : AbstractValidator<IUnlinkElementsFromViewpointRequest>
{
    public UnlinkElementRequestValidator()
    {
        // Unlike linking, an empty element list passes here; only null is rejected.
        RuleFor(x => x.Elements).NotNull();
        RuleFor(x => x.Viewpoint).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
