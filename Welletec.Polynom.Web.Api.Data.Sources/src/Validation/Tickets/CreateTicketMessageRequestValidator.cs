/*
 * Checks a request to comment on a ticket: the source must be present, with a positive object id
 * and a defined type, and the text must not be null.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Tickets;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.Tickets;

///<summary>
/// Класс рализует валидацию <see cref="ICreateCommentTicketRequest"/>
///</summary>
public class CreateTicketMessageRequestValidator : AbstractValidator<ICreateCommentTicketRequest>
{
    ///<inheritdoc cref="CreateTicketMessageRequestValidator" />
    public CreateTicketMessageRequestValidator()
    {
        this.RuleFor(x => x.Source).NotEmpty();
        // An ObjectId of 0 fails both NotEmpty and GreaterThan and reports two errors, while -5
        // fails only GreaterThan.
        this.RuleFor(x => x.Source.ObjectId).NotEmpty().GreaterThan(0);
        this.RuleFor(x => x.Source.TypeId).NotNull().IsInEnum();
        // An empty string passes, because only null is rejected.
        this.RuleFor(x => x.Text).NotNull();
    }
}
