/*
 * Checks a by-code lookup request, rejecting it when Code is null, empty or default.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Common;

public class GetByCodeRequestValidator : AbstractValidator<IGetByCodeRequest>
{
    public GetByCodeRequestValidator()
    {
        RuleFor(x => x.Code)
            .NotEmpty();
    }
}
