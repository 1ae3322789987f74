/*
 * Checks a request to store a search condition. Unlike a search request, this one requires the
 * owner scope, and it also requires a Name.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Helpers;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data
{
    public class PropertySearchSaveRequestValidator : AbstractValidator<CreateStoredConditionRequest>
    {
        public PropertySearchSaveRequestValidator()
        {
            RuleFor(x => x.OwnerScope)
                .NotEmpty()
                .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_Owner));

            // Guarded by When so that a null OwnerScope reports only the presence error above. An
            // ObjectId of 0 or below fails.
            RuleFor(x => x.OwnerScope.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                SharedViewString.Validator_FieldName_OwnerObjectId))
                .When(x => x.OwnerScope != null);

            RuleFor(x => x.OwnerScope.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum()
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                SharedViewString.Validator_FieldName_OwnerObjectTypeId))
                .When(x => x.OwnerScope != null);


            // NotEmpty fails for a null Name and, if Name is a string, also for empty or
            // whitespace-only text.
            RuleFor(x => x.Name)
                .NotEmpty()
                .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_Name));

        }
    }
}
