/*
 * Accepts a delete-column request only when its structure item is present, has a positive ObjectId
 * and a defined enum TypeId, and a column definition is supplied; the definition's own fields are
 * not checked here.
 */
using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Table
{
    public class DeleteTableColumnDefinitionRequestValidator : AbstractValidator<IDeleteTableColumnDefinitionRequest>
    {
        public DeleteTableColumnDefinitionRequestValidator()
        {
            RuleFor(x => x.StructureItem).NotEmpty();
            RuleFor(x => x.StructureItem.ObjectId).GreaterThan(0);
            RuleFor(x => x.StructureItem.TypeId).NotNull().IsInEnum();

            RuleFor(x => x.TableColumnDefinition).NotEmpty();
        }
    }
}
