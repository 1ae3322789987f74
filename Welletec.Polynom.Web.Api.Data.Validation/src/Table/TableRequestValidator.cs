/*
 * Accepts a table-fetch request whose structure item is present with a positive object id and a
 * set, defined type id, and whose filter and sorting values are not null.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Table;

public class TableRequestValidator : AbstractValidator<GetTableRequest>
{
    public TableRequestValidator()
    {
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        // NotEmpty rejects 0 and GreaterThan also rejects negatives.
        RuleFor(x => x.StructureItem.ObjectId)
            .NotEmpty()
            .GreaterThan(0);
        RuleFor(x => x.StructureItem.TypeId)
            .NotNull()
            .IsInEnum();
        RuleFor(x => x.Filters)
            .NotNull();
        RuleFor(x => x.Sorting)
            .NotNull();
        RuleFor(x => x.PageNumber);
        RuleFor(x => x.PageSize);
    }
}
