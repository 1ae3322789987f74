/*
 * Checks that an UpdateExtraLocationsRequest carries an identifier whose object id and type id are
 * not both zero.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Api.Data.Validation.Identifiers
{
  public class UpdateExtraLocationsRequestValidator : AbstractValidator<UpdateExtraLocationsRequest>
  {
    public UpdateExtraLocationsRequestValidator() : base()
    {
      RuleFor(x => x.Identifier)
        .NotNull()
        .Must(identifier => identifier == null || identifier.ObjectId != 0 || identifier.TypeId != 0)
        .WithMessage(ErrorStrings.InvalidIdentifier);
    }
  }
}
