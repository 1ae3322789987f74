/*
 * FluentValidation rules for creating an element: the parent group must be set and must not be the
 * default object, and the name must be present.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Element;

/// <summary>
/// Валидатор запроса на создание элемента сл.
/// </summary>
public class CreateElementRequestValidator : AbstractValidator<ICreateElementRequest>
{
    public CreateElementRequestValidator()
    {
        RuleFor(x => x.ParentGroup).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
        // Unlike ParentGroup, only a null Name fails here, so an empty but present name passes.
        RuleFor(x => x.Name).NotNull();
    }
}
