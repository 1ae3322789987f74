/*
 * Validates linking elements to a viewpoint: the elements must be non-empty, and the viewpoint
 * must be set and must not be the default object.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Validation.Element;

public class LinkElementsToViewpointRequestValidator : AbstractValidator<LinkElementsToViewpointRequest>
{
    public LinkElementsToViewpointRequestValidator()
    {
        RuleFor(x => x.Elements).NotEmpty();
        RuleFor(x => x.Viewpoint).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
