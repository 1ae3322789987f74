/*
 * Accepts a column-definition creation request only when the structure item and the column
 * definition are both present, each with a positive object id and a type id defined in its enum.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Table;

public class CreateTableColumnDefinitionRequestValidator : AbstractValidator<CreateTableColumnDefinitionRequest>
{
    public CreateTableColumnDefinitionRequestValidator()
    {
        RuleFor(x => x.StructureItem)
            .NotEmpty();
        // NotEmpty rejects 0 and GreaterThan also rejects negatives; When skips both for a null
        // item.
        RuleFor(x => x.StructureItem.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.StructureItem != null);
        RuleFor(x => x.StructureItem.TypeId)
            .IsInEnum()
            .When(x => x.StructureItem != null);
        RuleFor(x => x.TableColumnDefinition)
            .NotEmpty();
        RuleFor(x => x.TableColumnDefinition.ObjectId)
            .NotEmpty()
            .GreaterThan(0)
            .When(x => x.TableColumnDefinition != null);
        RuleFor(x => x.TableColumnDefinition.TypeId)
            .IsInEnum()
            .When(x => x.TableColumnDefinition != null);
    }
}
