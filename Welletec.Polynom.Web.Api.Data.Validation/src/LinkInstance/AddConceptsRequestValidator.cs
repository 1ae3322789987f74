/*
 * Requires a link instance and a concepts collection in which every entry is non-empty.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Validation.LinkInstance
{
  public class AddConceptsRequestValidator : AbstractValidator<AddConceptsRequest>
  {
    public AddConceptsRequestValidator() : base()
    {
      RuleFor(x => x.LinkInstance).NotEmpty();
      // An empty collection passes here; only null fails.
      RuleFor(x => x.Concepts).NotNull();
      RuleForEach(x => x.Concepts).NotEmpty();
    }
  }
}
