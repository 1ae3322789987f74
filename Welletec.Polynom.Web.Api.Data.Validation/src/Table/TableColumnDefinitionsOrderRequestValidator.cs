/*
 * Accepts a column reorder request when the structure item is present with a positive object id
 * and a set, defined type id, and the column-definition list is not null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Table;

public class TableColumnDefinitionsOrderRequestValidator : AbstractValidator<UpdatePositionOfColumnsRequest>
{
    public TableColumnDefinitionsOrderRequestValidator()
    {
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        RuleFor(x => x.StructureItem.ObjectId)
            .GreaterThan(0)
            .When(x => x.StructureItem != null);
        RuleFor(x => x.StructureItem.TypeId)
            .NotNull()
            .IsInEnum()
            .When(x => x.StructureItem != null);
        // NotNull, unlike NotEmpty, lets an empty list through.
        RuleFor(x => x.TableColumnDefinitions)
            .NotNull();
    }
}
