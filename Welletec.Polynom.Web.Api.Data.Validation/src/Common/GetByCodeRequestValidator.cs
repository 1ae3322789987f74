/*
 * Fails a GetByCodeRequest when Code is null or empty; no other member of the request is checked.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class GetByCodeRequestValidator : AbstractValidator<GetByCodeRequest>
{
    public GetByCodeRequestValidator()
    {
        RuleFor(x => x.Code).NotEmpty();
    }
}
