/*
 * Validates a file rename: the file reference must be present and must not equal
 * IdentifiableObject.DefaultObject.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.File;

/// <summary>
/// Валидатор запроса на переименование файла
/// </summary>
public class RenameFileRequestValidator : AbstractValidator<RenameFileRequest>
{
    /// <inheritdoc/>
    public RenameFileRequestValidator()
    {
        // A non-null default object passes NotEmpty, so only NotEqual rejects it.
        RuleFor(x => x.File)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.FileName);
    }
}
