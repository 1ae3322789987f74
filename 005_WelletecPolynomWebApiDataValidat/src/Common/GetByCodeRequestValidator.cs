using Welletec.Polynom.Web.Api.Data.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class GetByCodeRequestValidator : AbstractValidator<GetByCodeRequest>
{
    public GetByCodeRequestValidator()
    {
        // NotEmpty rejects null, an empty string and whitespace only.
        RuleFor(x => x.Code).NotEmpty();
    }
}
