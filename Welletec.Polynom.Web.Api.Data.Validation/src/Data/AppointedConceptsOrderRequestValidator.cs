/*
 * Checks an appointed-concepts order request: the concept list must be present with every entry
 * positive, and ObjectId must be positive.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Data;

public class AppointedConceptsOrderRequestValidator : AbstractValidator<AppointedConceptsOrderRequest>
{
    public AppointedConceptsOrderRequestValidator()
    {
        RuleFor(x => x.AppointedConcepts).NotNull();
        // RuleForEach checks nothing on a null list, so the NotNull rule above rejects that case.
        RuleForEach(x => x.AppointedConcepts).GreaterThan(0);
        RuleFor(x => x.ObjectId).NotEmpty().GreaterThan(0);
    }
}
