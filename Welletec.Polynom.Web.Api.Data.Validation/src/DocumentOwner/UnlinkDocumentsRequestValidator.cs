/*
 * Checks a request to unlink documents from an owner. The owner must be present with a positive
 * ObjectId and a defined TypeId, and DocumentObjects must be non-null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.DocumentOwner;

public class UnlinkDocumentsRequestValidator : AbstractValidator<UnlinkDocumentsRequest>
{
    public UnlinkDocumentsRequestValidator()
    {
        this.RuleFor(x => x.DocumentOwnerObject)
            .NotEmpty();
        // When covers every earlier check in the chain, so nothing is dereferenced for a null
        // owner.
        this.RuleFor(x => x.DocumentOwnerObject.ObjectId)
            .NotEmpty()
                .GreaterThan(0)
                .When(x => x.DocumentOwnerObject != null);
        this.RuleFor(x => x.DocumentOwnerObject.TypeId)
            .NotNull()
                .IsInEnum()
                .When(x => x.DocumentOwnerObject != null);
        this.RuleFor(x => x.DocumentObjects)
            .NotNull(); // могут быть пустыми
    }
}
