using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Element;

/// <summary>
/// Валидатор запроса на получения расположения элементов сл с объектом связей и с учетом типа связи.
/// </summary>
public class GetLinkedElementsLocationsRequestValidator : AbstractValidator<IGetLinkedElementsLocationsRequest>
{
    public GetLinkedElementsLocationsRequestValidator()
    {
        // Both the element location and the link definition code are required; for a string code,
        // whitespace alone also fails.
        RuleFor(x => x.ElementLocation).NotEmpty();
        RuleFor(x => x.LinkDefCode).NotEmpty();
    }
}
