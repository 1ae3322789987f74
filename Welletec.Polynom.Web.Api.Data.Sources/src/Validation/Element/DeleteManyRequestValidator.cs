/*
 * Checks a delete-many request: the identifier list must exist, and each entry must be non-empty
 * and differ from the default object.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Element;

/// <summary>
/// Валидатор запроса на удаление элементов сл. 
/// </summary>
public class DeleteManyRequestValidator : AbstractValidator<IDeleteManyRequest>
{
    public DeleteManyRequestValidator()
    {
        RuleFor(x => x.Identifiers).NotNull();
        // An empty list passes, since NotNull only rejects null and RuleForEach has no items to
        // check.
        RuleForEach(x => x.Identifiers).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);
    }
}
