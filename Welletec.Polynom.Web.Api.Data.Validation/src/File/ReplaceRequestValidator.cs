using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using FluentValidation;

namespace Welletec.Polynom.Web.Api.Data.Validation.File;

/// <summary>
/// Валидатор запроса на замену файла
/// </summary>
public class ReplaceRequestValidator : AbstractValidator<ReplaceRequest>
{
    /// <summary>
    /// Имя временного файла
    /// </summary>
    public string TemporaryFileName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public ReplaceRequestValidator()
    {
        // The file being replaced must be present and must not be the shared default object.
        RuleFor(x => x.File)
              .NotEmpty()
              .NotEqual(IdentifiableObject.DefaultObject);
        RuleFor(x => x.TemporaryFileName);
    }
}
