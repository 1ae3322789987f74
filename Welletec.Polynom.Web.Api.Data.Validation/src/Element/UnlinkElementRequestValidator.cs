/*
 * Rejects unlink-from-viewpoint requests whose element list is null, or whose viewpoint is missing
 * or equal to the placeholder IdentifiableObject.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Validation.Element;

public class UnlinkElementRequestValidator : AbstractValidator<UnlinkElementsFromViewpointRequest>
{
    public UnlinkElementRequestValidator()
    {
        // Only null fails; an empty list passes.
        RuleFor(x => x.Elements).NotNull();
        RuleFor(x => x.Viewpoint).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
