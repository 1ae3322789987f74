/*
 * Validates element creation: the parent group must be set and must not be the default object, and
 * a name must be supplied.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Validation.Element;

public class CreateElementRequestValidator : AbstractValidator<CreateElementRequest>
{
    public CreateElementRequestValidator()
    {
        RuleFor(x => x.ParentGroup).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
        // NotNull still accepts an empty name.
        RuleFor(x => x.Name).NotNull();
    }
}
