/*
 * Validates a request for a concept's own property sources by checking the identifier it names.
 * The identifier must be present, with a positive object id and a type id that is a defined enum
 * member.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tree
{
    public class OwnConceptPropertySourceRequestValidator : AbstractValidator<OwnConceptPropertySourceRequest>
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
}
