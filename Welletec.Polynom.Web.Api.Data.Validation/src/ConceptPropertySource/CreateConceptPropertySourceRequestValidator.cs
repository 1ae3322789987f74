/*
 * Checks a request to create a concept property source. Both the Concept reference and the
 * PropertyDefinition reference must be present, each with a positive ObjectId and a TypeId that is
 * a defined enum value. Each reference has a presence rule plus two nested rules guarded by a null
 * test, so a missing reference yields one error and its fields are never read.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Helpers;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.ConceptPropertySource
{
    /// <summary>
    /// Валидатор запроса на создание источника свойства объекта
    /// </summary>
    public class CreateConceptPropertySourceRequestValidator : AbstractValidator<CreateConceptPropertySourceRequest>
    {
        public CreateConceptPropertySourceRequestValidator()
        {
            RuleFor(x => x.Concept)
               .NotEmpty()
               .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_Concept));

            // NotEmpty rejects 0 and GreaterThan rejects negatives, so an ObjectId of -3 fails
            // only the second check. WithMessage replaces only the GreaterThan message, and the
            // trailing When covers the whole chain.
            RuleFor(x => x.Concept.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                SharedViewString.Validator_FieldName_ConceptObjectId))
                .When(x => x.Concept != null);

            // NotEmpty rejects the enum's default value and IsInEnum rejects a number with no
            // defined member. Only IsInEnum carries the localized message.
            RuleFor(x => x.Concept.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum()
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                SharedViewString.Validator_FieldName_ConceptObjectTypeId))
                .When(x => x.Concept != null);

            RuleFor(x => x.PropertyDefinition)
                .NotEmpty()
                .WithMessage(string.Format(SharedViewString.Validator_FieldEmpty, SharedViewString.Validator_FieldName_PropertyDefinition));

            RuleFor(x => x.PropertyDefinition.ObjectId)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectIdEmpty,
                SharedViewString.Validator_FieldName_PropertyDefinitionObjectId))
                .When(x => x.PropertyDefinition != null);

            RuleFor(x => x.PropertyDefinition.TypeId)
                .NotEmpty()
                .NotNull()
                .IsInEnum()
                .WithMessage(string.Format(SharedViewString.Validator_FieldObjectTypeIdEmpty,
                SharedViewString.Validator_FieldName_PropertyDefinitionObjectTypeId))
                .When(x => x.PropertyDefinition != null);
        }
    }
}
