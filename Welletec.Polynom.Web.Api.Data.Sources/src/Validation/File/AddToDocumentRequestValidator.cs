using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.File;
using Welletec.Polynom.Web.Api.Data.Models.Base;

using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Sources.Validation.File;

/// <summary>
/// Валидатор запроса на добавление файла объекту "Документ НИ"
/// </summary>
public class AddToDocumentRequestValidator : AbstractValidator<IAddToDocumentRequest>
{
    /// <inheritdoc />
    public AddToDocumentRequestValidator()
    {
        // Значение должно быть заполнено
        RuleFor(x => x.Document).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

        RuleFor(x => x.FileName);
        RuleFor(x => x.TemporaryFileName);

        // NotEmpty on a date rejects the default value, so a creation date that was never set
        // fails validation.
        RuleFor(x => x.CreationDate).NotEmpty();
        // Same rule for the modification date: the default value is rejected.
        RuleFor(x => x.ModificationDate).NotEmpty();
    }
}

/// <summary>
/// Валидатор запроса на добавление файла объекту "Тикет НИ"
/// </summary>
public class AddToTicketRequestValidator : AbstractValidator<IAddToTicketRequest>
{
    public string TemporaryFileName { get; set; } = string.Empty;

    /// <inheritdoc />
    public AddToTicketRequestValidator()
    {
        // Значение должно быть заполнено
        RuleFor(x => x.Ticket).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

        RuleFor(x => x.FileName);
        RuleFor(x => x.TemporaryFileName);
    }
}

/// <summary>
/// Validates a rename request: the file reference must be filled in and must differ from the
/// default object.
/// </summary>
public class RenameFileRequestValidator : AbstractValidator<IRenameFileRequest>
{
    /// <inheritdoc />
    public RenameFileRequestValidator()
    {
        // Значение должно быть заполнено
        RuleFor(x => x.File).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

        RuleFor(x => x.FileName);
    }
}

/// <summary>
/// Validates a replace request: the file reference must be filled in and must differ from the
/// default object.
/// </summary>
public class ReplaceRequestValidator : AbstractValidator<IReplaceRequest>
{
    public string TemporaryFileName { get; set; } = string.Empty;

    /// <inheritdoc />
    public ReplaceRequestValidator()
    {
        // Значение должно быть заполнено
        RuleFor(x => x.File).NotEmpty().NotEqual(IdentifiableObject.DefaultObject);

        RuleFor(x => x.TemporaryFileName);
    }
}
