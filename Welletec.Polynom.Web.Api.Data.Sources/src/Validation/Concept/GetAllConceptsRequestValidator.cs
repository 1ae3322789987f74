/*
 * Declares rules for the paging fields and FilterString without any validators, so every value of
 * these passes, a null filter included.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Concept;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Concept;

public class GetAllConceptsRequestValidator : AbstractValidator<IGetAllConceptsRequest>
{
    public GetAllConceptsRequestValidator()
    {
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
        RuleFor(x => x.FilterString);
    }
}
