/*
 * Validates a request to set property values on an owner object. The constructor declares
 * FluentValidation rules for the owner reference, the values container and its typed property
 * collections, and each entry of Properties.
 */
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Resources;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.PropertyOwner
{
    public class SetPropertyValuesRequestValidator : AbstractValidator<SetPropertyValuesRequest>
    {
        public SetPropertyValuesRequestValidator()
        {
            RuleFor(x => x.Owner).NotEmpty();
            // NotEmpty already rejects zero, and GreaterThan(0) also rejects negative ids, so -3
            // passes NotEmpty but fails here.
            RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
            RuleFor(x => x.Owner.TypeId).IsInEnum();
            
            RuleFor(x => x.Values).NotEmpty();
            // The guard keeps the nested rules from dereferencing a null Values, which only the
            // NotEmpty rule above reports.
            When(x => x.Values != null, () =>
            {
            // An unset optional passes; otherwise each entry must be null, empty or no longer than
            // MaxStringSize characters.
            RuleFor(x => x.Values.StringProperties)
                .Must(opt => !opt.HasValue || opt.Value.All(p => string.IsNullOrEmpty(p.Value) || (p.Value?.Length <= ValidationConfigureExtensions.MaxStringSize)))
                .WithMessage(ErrorStrings.PropertyDefinitionLengthExceed);
            RuleFor(x => x.Values.BinaryProperties).NotNull();
            RuleFor(x => x.Values.BooleanProperties).NotNull();
            RuleFor(x => x.Values.ColorProperties).NotNull();
            RuleFor(x => x.Values.DateTimeProperties).NotNull();
            RuleFor(x => x.Values.DoubleProperties).NotNull();
            RuleFor(x => x.Values.EnumBoolProperties).NotNull();
            RuleFor(x => x.Values.EnumDoubleProperties).NotNull();
            RuleFor(x => x.Values.EnumIntProperties).NotNull();
            RuleFor(x => x.Values.EnumProperties).NotNull();
            RuleFor(x => x.Values.EnumStringProperties).NotNull();
            RuleFor(x => x.Values.GuidProperties).NotNull();
            RuleFor(x => x.Values.ImageProperties).NotNull();
            RuleFor(x => x.Values.IntegerProperties).NotNull();
            RuleFor(x => x.Values.OpticProperties).NotNull();
            RuleFor(x => x.Values.RtfProperties).NotNull();
            RuleFor(x => x.Values.SetProperties).NotNull();
            RuleFor(x => x.Values.TableProperties).NotNull();
            });

            // Each element must be non-empty; a null Properties collection yields no element
            // failures.
            RuleForEach(x => x.Properties).NotEmpty();
        }
    }
}
