/*
 * Accepts a column-definition deletion request only with a present structure item, whose object id
 * is positive and whose type id is set and defined in its enum, plus a present column definition.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Table;

public class DeleteTableColumnDefinitionRequestValidator : AbstractValidator<DeleteTableColumnDefinitionRequest>
{
    public DeleteTableColumnDefinitionRequestValidator()
    {
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        RuleFor(x => x.StructureItem.ObjectId)
            .GreaterThan(0);
        RuleFor(x => x.StructureItem.TypeId)
            .NotNull()
            .IsInEnum();
        RuleFor(x => x.TableColumnDefinition)
            .NotEmpty();
    }
}
