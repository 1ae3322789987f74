/*
 * Checks a request to read the properties of an object. The Owner reference and the property
 * Definition reference must both be given, each with a positive ObjectId and a TypeId that is a
 * defined enum value. Each reference has a presence rule plus two nested rules guarded by a null
 * test, so a null Owner or Definition produces one error while the other reference is still
 * checked. The message texts are formatted once, when the validator is constructed.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Helpers;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data
{
    /// <summary>
    /// Валидатор запроса получения списка свойств объекта
    /// </summary>
    public class PropertyRequestValidator : AbstractValidator<GetPropertyRequest>
    {
        public PropertyRequestValidator()
        {
            RuleFor(x => x.Owner)
                .NotEmpty()
                .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_Owner));

            RuleFor(x => x.Owner.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                SharedViewString.Validator_FieldName_OwnerObjectId))
                .When(x => x.Owner != null);


            RuleFor(x => x.Owner.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum()
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                SharedViewString.Validator_FieldName_OwnerObjectTypeId))
                .When(x => x.Owner != null);


            RuleFor(x => x.Definition)
                .NotEmpty()
                .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_PropertyDefinition));

            // ObjectId must be above zero: 0 fails both NotEmpty and GreaterThan, while -1 fails
            // only GreaterThan.
            RuleFor(x => x.Definition.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                SharedViewString.Validator_FieldName_PropertyDefinitionObjectId))
                .When(x => x.Definition != null);


            // Only IsInEnum uses the localized message; the other checks report the library
            // defaults.
            RuleFor(x => x.Definition.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum()
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                SharedViewString.Validator_FieldName_PropertyDefinitionObjectTypeId))
                .When(x => x.Definition != null);

        }
    }
}
