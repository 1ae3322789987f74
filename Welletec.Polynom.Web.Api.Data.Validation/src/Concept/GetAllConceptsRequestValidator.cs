/*
 * Lists PageNumber, PageSize and FilterString without attaching any validator, so a
 * GetAllConceptsRequest passes whatever these hold, including an empty filter.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Validation.Extensions;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Concept;
public class GetAllConceptsRequestValidator : AbstractValidator<GetAllConceptsRequest>
{
    public GetAllConceptsRequestValidator()
    {
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
        RuleFor(x => x.FilterString);
    }
}
