/*
 * Requires a create-viewpoint request to name a real parent group; the Name rule has no validator
 * chained onto it.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Viewpoint;

public class CreateViewpointRequestValidator : AbstractValidator<CreateViewpointRequest>
{
    public CreateViewpointRequestValidator()
    {
        // NotEmpty rejects a null group, and NotEqual rejects one that equals
        // IdentifiableObject.DefaultObject.
        this.RuleFor(x => x.ParentGroup)
            .NotEmpty()
            .NotEqual(IdentifiableObject.DefaultObject);
        this.RuleFor(x => x.Name);
    }
}
