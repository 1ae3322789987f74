/*
 * Fails a GetByNameRequest when Name is null or empty; this single rule is all that is validated.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class GetByNameRequestValidator : AbstractValidator<GetByNameRequest>
{
    public GetByNameRequestValidator()
    {
        RuleFor(x => x.Name).NotEmpty();
    }
}
