/*
 * Checks a property search request. The Condition must be present, while the owner scope is
 * optional and is checked only when it is supplied.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Helpers;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data
{
    /// <summary>
    /// Валидатор запроса поиска свойств объекта
    /// </summary>
    public class PropertySearchRequestValidator : AbstractValidator<PropertySearchRequest>
    {
        public PropertySearchRequestValidator()
        {
            // Uses the localized message as is, without formatting a field name into it.
            RuleFor(x => x.Condition)
                .NotEmpty()
                .WithMessage(SharedViewString.Validator_ComplexConditionEmpty);

            // The When block guards both nested rules, so a null OwnerScope skips them instead of
            // reading its fields. A supplied scope needs an ObjectId above zero and a TypeId that
            // names a defined enum member.
            When(x => x.OwnerScope != null, () =>
                {
                    RuleFor(x => x.OwnerScope.ObjectId)
                        .NotEmpty()
                        .GreaterThan(0)
                        .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                        SharedViewString.Validator_FieldName_OwnerObjectId));


                    RuleFor(x => x.OwnerScope.TypeId)
                        .NotEmpty()
                        .NotNull()
                        .IsInEnum()
                        .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                        SharedViewString.Validator_FieldName_OwnerObjectTypeId));

                });

            RuleFor(x => x.PageNumber);
            RuleFor(x => x.PageSize);
            RuleFor(x => x.Values);
        }
    }
}
