/*
 * Rejects requests whose link instance or concept is null or left at its default value.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Validation.LinkInstance
{
  public class DeleteConceptRequestValidator : AbstractValidator<DeleteConceptRequest>
  {
    public DeleteConceptRequestValidator() : base()
    {
      RuleFor(x => x.LinkInstance).NotEmpty();
      RuleFor(x => x.Concept).NotEmpty();
    }
  }
}
