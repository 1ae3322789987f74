/*
 * Checks a CatalogRightSettingsRequest: the catalog identifier must be present with a positive
 * object id and a defined type, and the right must be set.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

public class CatalogRightSettingsRequestValidator : AbstractValidator<CatalogRightSettingsRequest>
{
    public CatalogRightSettingsRequestValidator()
    {
        RuleFor(x => x.CatalogIdentifier)
            .NotEmpty();

        // The When guard covers both validators in the chain, so these rules do not read through a
        // null identifier; that case is reported only by the NotEmpty rule above.
        RuleFor(x => x.CatalogIdentifier.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.CatalogIdentifier != null);

        RuleFor(x => x.CatalogIdentifier.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.CatalogIdentifier != null);

        RuleFor(x => x.Right)
            .NotNull();
    }
}
