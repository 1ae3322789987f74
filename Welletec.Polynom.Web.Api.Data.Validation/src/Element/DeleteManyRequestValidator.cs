/*
 * Validates a bulk delete: the identifier list must not be null, and each entry must be non-empty
 * and not the default object.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Element;

public class DeleteManyRequestValidator : AbstractValidator<DeleteManyRequest>
{
    public DeleteManyRequestValidator()
    {
        // An empty list passes this rule.
        RuleFor(x => x.Identifiers).NotNull();
        RuleForEach(x => x.Identifiers).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
