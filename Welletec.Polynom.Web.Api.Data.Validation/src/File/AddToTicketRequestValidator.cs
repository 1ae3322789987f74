using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.File;

/// <summary>
/// Валидатор запроса на добавления файла в трансмиттал
/// </summary>
public class AddToTicketRequestValidator : AbstractValidator<AddToTicketRequest>
{
    /// <summary>
    /// Имя временного файла
    /// </summary>
    public string TemporaryFileName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public AddToTicketRequestValidator()
    {
        // The transmittal must be present and must differ from the shared default object.
        RuleFor(x => x.Ticket)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.FileName);
        RuleFor(x => x.TemporaryFileName);
    }
}
