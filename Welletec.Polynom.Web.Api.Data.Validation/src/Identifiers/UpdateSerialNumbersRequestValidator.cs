/*
 * Validates an UpdateSerialNumbersRequest: the identifier must be set and must differ from the
 * default identifier.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Validation.Identifiers
{
  public class UpdateSerialNumbersRequestValidator : AbstractValidator<UpdateSerialNumbersRequest>
  {
    public UpdateSerialNumbersRequestValidator() : base()
    {
      RuleFor(x => x.Identifier)
        .NotEmpty()
        .NotEqual(IdentifierRequest.DefaultIdentifier);
      RuleFor(x => x.SerialNumbers)
        .NotEmpty()
        .When(x => x.SerialNumbers.ReferenceNumber != 0)
        .When(x => x.SerialNumbers.CatalogNumber != 0)
        .When(x => x.SerialNumbers.GroupNumber != 0)
        .When(x => x.SerialNumbers.VaultNumber != 0);
    }
  }
}
