/*
 * Validates a linked-elements lookup: both the element location and the link definition code must
 * be non-empty.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Element;

public class GetLinkedElementsLocationsRequestValidator : AbstractValidator<GetLinkedElementsLocationsRequest>
{
    public GetLinkedElementsLocationsRequestValidator()
    {
        RuleFor(x => x.ElementLocation).NotEmpty();
        RuleFor(x => x.LinkDefCode).NotEmpty();
    }
}
