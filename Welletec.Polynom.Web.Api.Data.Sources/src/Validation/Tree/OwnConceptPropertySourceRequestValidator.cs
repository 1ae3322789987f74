/*
 * Checks a request for an object's own concept property source: the identifier must be present,
 * with a positive object id and a defined type id, while paging is unchecked.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tree;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tree;

public class OwnConceptPropertySourceRequestValidator : AbstractValidator<IOwnConceptPropertySourceRequest>
{
    public OwnConceptPropertySourceRequestValidator()
    {
        RuleFor(x => x.Identifier).NotEmpty();
        RuleFor(x => x.Identifier.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Identifier.TypeId).NotNull().IsInEnum();

        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
