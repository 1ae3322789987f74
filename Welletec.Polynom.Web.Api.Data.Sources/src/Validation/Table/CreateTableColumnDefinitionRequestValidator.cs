using FluentValidation;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Table;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Table
{
    public class CreateTableColumnDefinitionRequestValidator : AbstractValidator<ICreateTableColumnDefinitionRequest>
    {
        public CreateTableColumnDefinitionRequestValidator()
        {
            RuleFor(x => x.StructureItem).NotEmpty();
            // Each nested rule runs only when its parent is present, so a null structure item or
            // column definition is reported by the NotEmpty rule on that parent.
            RuleFor(x => x.StructureItem.ObjectId).NotEmpty().GreaterThan(0).When(x => x.StructureItem != null);
            RuleFor(x => x.StructureItem.TypeId).IsInEnum().When(x => x.StructureItem != null);

            RuleFor(x => x.TableColumnDefinition).NotEmpty();
            RuleFor(x => x.TableColumnDefinition.ObjectId).NotEmpty().GreaterThan(0).When(x => x.TableColumnDefinition != null);
            RuleFor(x => x.TableColumnDefinition.TypeId).IsInEnum().When(x => x.TableColumnDefinition != null);
        }
    }
}
