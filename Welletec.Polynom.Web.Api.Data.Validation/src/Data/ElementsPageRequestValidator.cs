/*
 * Checks a request for properties by group. It accepts the request only when ParentGroup is
 * non-null and not equal to IdentifiableObject.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data;

public class ElementsPageRequestValidator : AbstractValidator<GetPropertiesByGroupRequest>
{
    public ElementsPageRequestValidator()
    {
        // For this reference type, NotEmpty only rejects null, so NotEqual is needed to reject
        // DefaultObject.
        this.RuleFor(x => x.ParentGroup)
            .NotEmpty()
                .NotEqual(IdentifiableObject.DefaultObject);
        
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
