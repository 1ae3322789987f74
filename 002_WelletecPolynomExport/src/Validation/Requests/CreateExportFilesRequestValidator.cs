using Welletec.Polynom.Export.Models.Request;
using Welletec.Polynom.Export.Resources;
using FluentValidation;

namespace Welletec.Polynom.Export.Validation.Requests;

/// <summary>
/// Proeprties Validator for CreateExportFilesRequest object
/// </summary>
public class CreateExportFilesRequestValidator : AbstractValidator<CreateExportFilesRequest>
{
    /// <summary>
    /// Both rules reuse the same null-request message, so a caller cannot tell which check failed
    /// from the text alone.
    /// </summary>
    public CreateExportFilesRequestValidator()
    {
        RuleFor(x => x.ExportFileName)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);

        // RuleForEach checks each identifier but lets a null or empty IdentifiableObjects list
        // pass, so an empty selection is accepted.
        RuleForEach(x => x.IdentifiableObjects)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);
    }
}
