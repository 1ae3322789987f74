/*
 * Validates a SignOutRequest by requiring client types that are present and belong to their enum
 * type.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Validation.Login
{
  public class SignOutRequestValidator : AbstractValidator<SignOutRequest>
  {
    public SignOutRequestValidator() : base()
    {
      RuleFor(x => x.ClientTypes)
        .NotNull()
        .IsInEnum();
    }
  }
}
