using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Table
{
    public class CreateTableColumnDefinitionRequestValidator : AbstractValidator<ICreateTableColumnDefinitionRequest>
    {
        public CreateTableColumnDefinitionRequestValidator()
        {
            RuleFor(x => x.StructureItem).NotEmpty();
            // Each nested rule also runs when its parent is null, so a null structure item or
            // column definition depends on FluentValidation's null handling of nested members.
            RuleFor(x => x.StructureItem.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.StructureItem.TypeId).IsInEnum();

            RuleFor(x => x.TableColumnDefinition).NotEmpty();
            RuleFor(x => x.TableColumnDefinition.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.TableColumnDefinition.TypeId).IsInEnum();
        }
    }
}
