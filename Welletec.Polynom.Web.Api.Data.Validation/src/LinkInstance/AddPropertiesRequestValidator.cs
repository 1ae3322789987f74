/*
 * Requires a non-empty link instance and a non-null set of property definitions.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Validation.LinkInstance
{
  public class AddPropertiesRequestValidator : AbstractValidator<AddPropertiesRequest>
  {
    public AddPropertiesRequestValidator() : base()
    {
      RuleFor(x => x.LinkInstance).NotEmpty();
      // An empty set of definitions still passes.
      RuleFor(x => x.PropertyDefinitions).NotNull();
    }
  }
}
