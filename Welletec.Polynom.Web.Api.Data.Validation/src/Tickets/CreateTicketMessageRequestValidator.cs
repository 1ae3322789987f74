/*
 * Checks a request to comment on a ticket: it needs a source object with a positive identifier and
 * a defined type, and non-null text.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.Tickets;

/// <summary>
/// Валидатор запроса <see cref="CreateCommentTicketRequest" />
/// </summary>
public class CreateTicketMessageRequestValidator : AbstractValidator<CreateCommentTicketRequest>
{
    /// <summary>
    /// Инициализирует экземпляр класса <see cref="CreateTicketMessageRequestValidator" />
    /// </summary>
    public CreateTicketMessageRequestValidator()
    {
        RuleFor(x => x.Source).NotEmpty();
        // NotEmpty rejects 0, and GreaterThan(0) also rejects negatives such as -3.
        RuleFor(x => x.Source.ObjectId).NotEmpty().GreaterThan(0);
        RuleFor(x => x.Source.TypeId).NotNull().IsInEnum();
        RuleFor(x => x.Text).NotNull();
    }
}
