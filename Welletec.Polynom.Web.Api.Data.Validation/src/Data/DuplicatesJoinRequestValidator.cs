/*
 * Requires all six collections of a duplicates-join request to be non-null. Empty collections
 * still pass, because only NotNull is applied.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data;

public class DuplicatesJoinRequestValidator : AbstractValidator<JoinDuplicatesRequest>
{
    public DuplicatesJoinRequestValidator()
    {
        RuleFor(x => x.Documents).NotNull();
        RuleFor(x => x.Elements).NotNull();
        RuleFor(x => x.Links).NotNull();
        RuleFor(x => x.Properties).NotNull();
        RuleFor(x => x.Values).NotNull();
        RuleFor(x => x.ViewPoints).NotNull();
    }
}
