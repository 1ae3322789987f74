/*
 * Checks a by-absolute-code lookup request, rejecting it when AbsoluteCode is null, empty or
 * default.
 */
using Welletec.Polynom.Web.Api.Data.Requests.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Common;

public class GetByAbsoluteCodeRequestValidator : AbstractValidator<GetByAbsoluteCodeRequest>
{
    public GetByAbsoluteCodeRequestValidator()
    {
        RuleFor(x => x.AbsoluteCode)
            .NotEmpty();
    }
}
