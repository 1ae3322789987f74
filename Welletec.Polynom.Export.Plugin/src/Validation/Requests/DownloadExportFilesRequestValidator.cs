/*
 * Applies the same checks to DownloadExportFilesRequest: ObjectIds must be neither null nor empty,
 * and no element may be null or its type's default value, with each failure reported as
 * RequestCannotBeNull.
 */
using Welletec.Polynom.Export.Models.Request;
using Welletec.Polynom.Export.Resources;
using FluentValidation;

namespace Welletec.Polynom.Export.Validation.Requests;

/// <summary>
/// Proeprties Validator for DownloadExportFilesRequest object
/// </summary>
public class DownloadExportFilesRequestValidator : AbstractValidator<DownloadExportFilesRequest>
{
    public DownloadExportFilesRequestValidator()
    {
        RuleFor(x => x.ObjectIds)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);

        RuleForEach(x => x.ObjectIds)
           .NotNull().WithMessage(ExportErrorStrings.RequestCannotBeNull)
           .NotEmpty().WithMessage(ExportErrorStrings.RequestCannotBeNull);
    }
}
