/*
 * Validates a request to set property values on an owner: the owner needs a positive id and a
 * defined type, the value bag must carry every typed property collection, and at least one
 * property must be listed.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.PropertyOwner;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.PropertyOwner
{
    public class SetPropertyValuesRequestValidator: AbstractValidator<ISetPropertyValuesRequest>
    {
        public SetPropertyValuesRequestValidator()
        {
            RuleFor(x => x.Owner).NotEmpty();
            // NotEmpty rejects 0 and GreaterThan(0) also rejects negatives, so -5 fails only the
            // second check while 0 fails both.
            RuleFor(x => x.Owner.ObjectId).NotEmpty().GreaterThan(0);
            // NotEmpty rejects the enum's zero value; IsInEnum rejects numbers matching no defined
            // member.
            RuleFor(x => x.Owner.TypeId).NotEmpty().IsInEnum();
            RuleFor(x => x.Values).NotEmpty();
            // The guard skips the per-kind checks when Values is null. NotNull accepts an empty
            // collection, so a kind may carry no values.
            When(x => x.Values != null, () => {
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
            RuleFor(x => x.Values.StringProperties).NotNull();
            RuleFor(x => x.Values.TableProperties).NotNull();
            });
            RuleFor(x => x.Properties).NotEmpty();
            // Each listed entry must itself be non-empty.
            RuleForEach(x => x.Properties).NotEmpty();
        }
    }
}
