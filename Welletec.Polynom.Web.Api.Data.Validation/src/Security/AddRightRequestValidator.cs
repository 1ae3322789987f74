/*
 * Accepts an add-right request only when both the access subject and the structure item are
 * present, and each carries a positive object id and a type id that is set and defined in its
 * enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Security;

/// <summary>
/// Валидатор добавления прав
/// </summary>
public class AddRightRequestValidator : AbstractValidator<AddRightRequest>
{
    public AddRightRequestValidator()
    {
        RuleFor(x => x.AccessSubject)
            .NotEmpty();
        // When skips these id and type checks for a null subject, so only the NotEmpty failure
        // above is reported.
        RuleFor(x => x.AccessSubject.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.AccessSubject != null);
        RuleFor(x => x.AccessSubject.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.AccessSubject != null);
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        RuleFor(x => x.StructureItem.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.StructureItem != null);
        RuleFor(x => x.StructureItem.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.StructureItem != null);
    }
}
