/*
 * Validates a RemoveRightRequest by applying the same identifier checks to two parts: the access
 * subject and the structure item must each be present, with a positive object id and a defined
 * type id.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

public class RemoveRightRequestValidator : AbstractValidator<RemoveRightRequest>
{
    public RemoveRightRequestValidator()
    {
        RuleFor(x => x.AccessSubject)
            .NotEmpty();
        
        RuleFor(x => x.AccessSubject.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        
        RuleFor(x => x.AccessSubject.TypeId)
            .NotNull()
            .IsInEnum();
        
        // The same three checks as for AccessSubject, applied to the structure item.
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        
        RuleFor(x => x.StructureItem.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        
        RuleFor(x => x.StructureItem.TypeId)
            .NotNull()
            .IsInEnum();
        
    }
}
