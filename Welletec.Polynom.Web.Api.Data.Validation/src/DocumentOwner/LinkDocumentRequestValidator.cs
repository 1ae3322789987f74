/*
 * Validates a request linking documents to an owner: the document list must be present, and the
 * owner must exist with a positive id and a defined enum type.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Validation.DocumentOwner;

public class LinkDocumentRequestValidator : AbstractValidator<LinkDocumentsRequest>
{
    public LinkDocumentRequestValidator()
    {
        RuleFor(x => x.DocumentObjects).NotNull();
        RuleFor(x => x.DocumentOwnerObject).NotEmpty();
        // When a null owner is already reported by NotEmpty, the When guard skips these member
        // checks.
        RuleFor(x => x.DocumentOwnerObject.ObjectId).NotEmpty().GreaterThan(0).When(x => x.DocumentOwnerObject != null);
        RuleFor(x => x.DocumentOwnerObject.TypeId).NotNull().IsInEnum().When(x => x.DocumentOwnerObject != null);
    }
}
