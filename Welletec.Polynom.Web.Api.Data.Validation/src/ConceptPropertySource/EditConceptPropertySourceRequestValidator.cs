/*
 * Checks a request to update a concept property source. The ConceptPropertySource reference must
 * be present with a positive ObjectId and a TypeId that is a defined enum value. The nested rules
 * run only when the reference is non-null, so a missing reference reports one error and its fields
 * are never read.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Helpers;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource
{
    /// <summary>
    /// Валидатор запроса на обновление источника свойства объекта
    /// </summary>
    public class EditConceptPropertySourceRequestValidator : AbstractValidator<UpdateConceptPropertySourceRequest>
    {
        public EditConceptPropertySourceRequestValidator()
        {
            // NotEmpty on a reference fails when it is null.
            RuleFor(x => x.ConceptPropertySource)
                .NotEmpty()
                .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_ConceptPropertySource));

            // An ObjectId of 0 fails both NotEmpty and GreaterThan, while a negative ObjectId
            // fails only GreaterThan. The localized text replaces only the GreaterThan message.
            RuleFor(x => x.ConceptPropertySource.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                SharedViewString.Validator_FieldName_ConceptPropertySourceObjectId))
                .When(x => x.ConceptPropertySource != null);

            // IsInEnum rejects an integer cast to the enum that matches no member. NotEmpty
            // rejects the default member, so a TypeId equal to zero fails.
            RuleFor(x => x.ConceptPropertySource.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum()
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                SharedViewString.Validator_FieldName_ConceptPropertySourceObjectTypeId))
                .When(x => x.ConceptPropertySource != null);

            RuleFor(x => x.DefaultMeasureUnit);
            RuleFor(x => x.DefaultPropertyValue);
            RuleFor(x => x.IsDefaultIfEmpty);
            RuleFor(x => x.IsDisplayedForSelection);
            RuleFor(x => x.IsDynamic);
            RuleFor(x => x.IsHidden);
            RuleFor(x => x.IsIndexable);
            RuleFor(x => x.IsMandatory);
            RuleFor(x => x.IsNameManuallySet);
            RuleFor(x => x.IsReadOnly);
            RuleFor(x => x.IsSetBeforeApplying);
            RuleFor(x => x.IsSpecial);
            RuleFor(x => x.IsUnique);
            RuleFor(x => x.Position);
        }
    }
}
