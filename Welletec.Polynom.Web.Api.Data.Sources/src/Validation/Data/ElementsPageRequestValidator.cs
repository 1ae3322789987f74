/*
 * Validates a page request for properties under a parent group, rejecting a ParentGroup that is
 * null, empty or equal to IdentifiableObject.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Data;

/// <inheritdoc />
public class ElementsPageRequestValidator : AbstractValidator<IGetPropertiesByGroupRequest>
{
    /// <inheritdoc />
    public ElementsPageRequestValidator()
    {
        RuleFor(x => x.ParentGroup)
            .NotEmpty()
            .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
