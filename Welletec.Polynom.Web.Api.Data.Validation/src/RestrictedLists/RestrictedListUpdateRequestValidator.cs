using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.RestrictedLists;

/// <summary>
/// Validator for a request to update a restricted list
/// </summary>
public class RestrictedListUpdateRequestValidator : AbstractValidator<UpdateRestrictedListRequest>
{
    /// <summary>
    /// Primary constructor
    /// </summary>
    public RestrictedListUpdateRequestValidator()
    {
        // Only the id is constrained. The rules below have no validators, so null or empty fields
        // pass.
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Name);
        RuleFor(x => x.Description);
        RuleFor(x => x.Code);
        RuleFor(x => x.IsMandatory);
    }
}
