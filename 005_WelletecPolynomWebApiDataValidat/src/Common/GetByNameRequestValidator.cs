using Welletec.Polynom.Web.Api.Data.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class GetByNameRequestValidator : AbstractValidator<GetByNameRequest>
{
    public GetByNameRequestValidator()
    {
        // NotEmpty rejects null, an empty string and whitespace only.
        RuleFor(x => x.Name).NotEmpty();
    }
}
