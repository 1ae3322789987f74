/*
 * Accepts an UpdateColumnsForUserRequest when the structure item is present with a positive object
 * id and a set, defined type id, and the column-definition list is not null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Table;

public class TableSettingsRequestValidator : AbstractValidator<UpdateColumnsForUserRequest>
{
    public TableSettingsRequestValidator()
    {
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        RuleFor(x => x.StructureItem.ObjectId)
            .GreaterThan(0);
        RuleFor(x => x.StructureItem.TypeId)
            .NotNull()
            .IsInEnum();
        // An empty list passes; only null fails.
        RuleFor(x => x.TableColumnDefinitions)
            .NotNull();
    }
}
