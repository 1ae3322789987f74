/*
 * Requires the link definition end, the element and a non-null list of elements to link, each
 * entry non-empty.
 */
using FluentValidation;

using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Validation.LinkInstance
{
  public class LinkElementsRequestValidator : AbstractValidator<LinkElementsRequest>
  {
    public LinkElementsRequestValidator() : base()
    {
      RuleFor(x => x.LinkDefinitionEnd).NotEmpty();
      RuleFor(x => x.Element).NotEmpty();
      // An empty list passes; entries are checked on the next rule.
      RuleFor(x => x.ElementToLinks).NotNull();
      RuleForEach(x => x.ElementToLinks).NotEmpty();
    }
  }
}
