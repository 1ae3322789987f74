/*
 * Checks the object id and type id of a GetByIdRequest before any lookup uses them.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Common;
public class GetByIdRequestValidator : AbstractValidator<GetByIdRequest>
{
    public GetByIdRequestValidator()
    {
        // NotEmpty rejects 0 and GreaterThan rejects negatives, so -4 and 0 fail while 7 passes.
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        // IsInEnum fails a TypeId cast from a number that the enum does not define.
        RuleFor(x => x.TypeId).NotNull().IsInEnum();
    }
}
