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

        // A request must name at least one object, and each identifier must be present.
        RuleFor(x => x.IdentifiableObjects)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);

        RuleForEach(x => x.IdentifiableObjects)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);
    }
}
